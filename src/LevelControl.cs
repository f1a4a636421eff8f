/*
 * Exposes the last woken component and stores whatever status GameStatusChange assigns.
 */
using UnityEngine;

public class LevelControl : MonoBehaviour {
	public static LevelControl instance;
	public GameStatus status;

	void Awake () {
		instance = this;
	}

	public void GameStatusChange (GameStatus newStatus) {
		status = newStatus;
	}
}
