/*
 * Runs a mission coroutine chosen by levelCounter and reports completion to the headquarters
 * messaging and the level status. Completion comes either from a coroutine that waits until every
 * listed enemy is gone, or from the player entering this trigger while trigger is set, which also
 * lets civilians move again.
 */
using UnityEngine;
using System.Collections;

public class MissionCompletionHandler : MonoBehaviour {
	public Instruction inst;
	public GameObject[] Enemies;
	public bool trigger;
	public int levelCounter = 1;
	void Start () {
		civilionscript.Ismove = false;
		// The coroutine is looked up by name, so a levelCounter of 4 runs Mission_4; a value with
		// no matching method starts no mission.
		StartCoroutine("Mission_" + levelCounter);
		}

	public
	IEnumerator
	Mission_1 () {
		bool keepRunning = true;

		while (keepRunning) {					
			// Destroyed enemies test as false, so count holds only the survivors. An empty array
			// completes after the first 0.1 second wait.
			int count = 0;
			foreach (GameObject enemy in Enemies) {
				if (enemy) {
					count++;
				}
			}
			if (count <= 0) {
				keepRunning = false;
			}

			yield return new WaitForSeconds (0.1f);
		}
	
		MissionComplete ();
	}

	public
	IEnumerator
	Mission_2 () {
		yield return new WaitForSeconds (0.1f);
	}


	public
	IEnumerator
	Mission_3 () {
		yield return new WaitForSeconds (0.1f);
	}


	public
	IEnumerator
	Mission_4 () {

		bool keepRunning = true;
		while (keepRunning) {
					
			int count = 0;
			foreach (GameObject enemy in Enemies) {
				if (enemy) {
					count++;
				}
			}
			if (count <= 0) {
				keepRunning = false;
			}

			yield return new WaitForSeconds (0.1f);
		}
	
		MissionComplete ();
	}

	public void MissionComplete(){
		GHQCommunication.instance.transform.parent.SendMessageUpwards ("ShowInstruction", inst.instructionID, SendMessageOptions.DontRequireReceiver);
		LevelControl.instance.GameStatusChange (GameStatus.defaultStatus);
		LevelControl.instance.GameStatusChange (GameStatus.Clear);
	}

	void OnTriggerEnter(Collider col){
		if(col.tag == "Player" && trigger)
			{
			MissionComplete();
			civilionscript.Ismove = true;
			}
	}
	
}
