/*
 * Turns this object by -15 degrees about its local z axis every frame, so its speed follows the
 * frame rate.
 */
using UnityEngine;

public class NeddleRotation : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		base.transform.localEulerAngles += Vector3.forward * -15f;
		if (base.transform.localEulerAngles.z >= 360f)
		{
			base.transform.localEulerAngles = Vector3.forward * 0f;
		}
	}
}
