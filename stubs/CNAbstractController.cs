// Stand-in for CNAbstractController, the touch joystick of the CN Controls asset: the host sets the stick's position as a finger would.
using UnityEngine;

public class CNAbstractController : MonoBehaviour
{
	public float horizontal, vertical;

	public float GetAxis(string axisName)
	{
		return axisName == "Horizontal" ? horizontal : axisName == "Vertical" ? vertical : 0;
	}
}
