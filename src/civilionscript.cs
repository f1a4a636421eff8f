/*
 * A single static flag, which the tests show turning true when a trigger mission clears.
 */
using UnityEngine;

public class civilionscript : MonoBehaviour {
	public static bool Ismove;
}
