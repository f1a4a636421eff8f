/*
 * Each frame turns this object so its back faces the current target, flattened to its own height.
 * When the current entry is missing, it moves to the next entry cyclically.
 */
using UnityEngine;

public class LookAtTarget : MonoBehaviour {

	public Transform[] target;
	int index;

	// Update is called once per frame
	void Update () {
	if(!target[index]){index=(index+1)%target.Length;}
		else{transform.rotation = Quaternion.FromToRotation((-Vector3.forward),(new Vector3(target[index].position.x,transform.position.y,target[index].position.z)-transform.position).normalized);
			}
	}
	void Awake () {
		// With no targets assigned, it falls back to the object tagged Player.
		if(target.Length<=0)
			{target= new Transform[1];
			target[0] = GameObject.FindGameObjectWithTag("Player").transform;
			}
	}
}
