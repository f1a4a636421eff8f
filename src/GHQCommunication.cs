/*
 * Makes the most recently woken component the shared static instance.
 */
using UnityEngine;

public class GHQCommunication : MonoBehaviour {
	public static GHQCommunication instance;

	void Awake () {
		instance = this;
	}
}
