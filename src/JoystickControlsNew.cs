/*
 * Holds a serializable instruction record made of an ID and a delay. On Android, each frame copies
 * the on-screen joystick's axes into the shared input component, with horizontal negated, unless
 * controls are locked.
 */
using UnityEngine;
using System;


[System.Serializable]
	public class Instruction{
	public string instructionID;
	public float delay;
	}

	public class JoystickControlsNew : MonoBehaviour{
	public CNAbstractController MovementJoystick;
	public InputControl inputControl;
	// Use this for initialization
	void Start (){
	}
	
	// Update is called once per frame
	void Update (){
		if(Application.platform == RuntimePlatform.Android)
		{
			if (!InputControl.lockControls)
  			{	     
	  			inputControl.moveX = -MovementJoystick.GetAxis("Horizontal");
				inputControl.moveY = MovementJoystick.GetAxis("Vertical");
  			}
		}
		}
	}
