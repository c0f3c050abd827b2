using UnityEngine;

/// <summary>
/// Attaching this script to a camera will allow it to be viewport-constrained by the specified target.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;
	
	/// <summary>
	/// If no source camera is assigned, the main camera supplies the corner positions.
	/// </summary>
	void Start ()
	{
		mCam = GetComponent<Camera>();
		
		if (sourceCamera == null)
		{
			sourceCamera = Camera.main;
		}
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null) 
		{
			// The camera shows only while the top-left corner is active. If either corner is
			// unassigned, the camera's state is left untouched.
			if (topLeft.gameObject.activeInHierarchy) 
			{
				// Convert the two world coordinates (corners) to screen coordinates
				Vector3 a = sourceCamera.WorldToScreenPoint(topLeft.position);
				Vector3 b = sourceCamera.WorldToScreenPoint(bottomRight.position);
				
				// Normalize the coordinates
				Rect rect = new Rect(a.x / Screen.width, b.y / Screen.height, 
					(b.x - a.x) / Screen.width, (a.y - b.y) / Screen.height);
				
				// Orthographic size scales with the fraction of screen height covered: fullSize 1
				// and a rect half the screen tall give 0.5.
				float fov = fullSize * rect.height;
				
				// Adjust the camera's parameters
				if (rect != mCam.rect)
				{
					mCam.rect = rect;
				}
				if (mCam.orthographicSize != fov)
				{
					mCam.orthographicSize = fov;
				}
				mCam.enabled = true;
			}
			else 
			{
				mCam.enabled = false;		
			}
		}
	}
}
