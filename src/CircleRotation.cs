/*
 * Turns this object 0.5 degrees about its local z axis every frame, so its speed follows the frame
 * rate.
 */
using UnityEngine;

public class CircleRotation : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		base.transform.localEulerAngles += Vector3.forward * 0.5f;
		if (base.transform.localEulerAngles.z >= 360f)
		{
			base.transform.localEulerAngles = Vector3.forward * 0f;
		}
	}
}
