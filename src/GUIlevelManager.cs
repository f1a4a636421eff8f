/*
 * Holds the chosen level, 1 by default, and starts loading that scene index.
 */
using UnityEngine;

public class GUIlevelManager : MonoBehaviour {
	public static GUIlevelManager instance;
	public int selectedLevel = 1;

	void Awake () {
		instance = this;
	}

	public AsyncOperation loadSelectedLevel () {
		return Application.LoadLevelAsync (selectedLevel);
	}
}
