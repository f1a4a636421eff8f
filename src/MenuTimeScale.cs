/*
 * On load, resets time to normal speed and sets the physics step to 0.02 seconds.
 */
using UnityEngine;

public class MenuTimeScale : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		Time.timeScale = 1f;
		Time.fixedDeltaTime = 0.02f;
	}
	
	void FixedUpdates () {
		Time.timeScale = 1f;
	}
}
