/*
 * Carries two movement values per component plus one static flag shared by all of them.
 */
using UnityEngine;

public class InputControl : MonoBehaviour {
	public static bool lockControls;
	public float moveX, moveY;
}
