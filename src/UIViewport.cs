using UnityEngine;

/// <summary>
/// This script, when attached to a camera, will make it render into the screen area spanned by
/// 'topLeft' and 'bottomRight' as seen from 'sourceCamera'. This way you can easily display an object on your UI.
/// </summary>

[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Screen points are projected through this camera. Start falls back to Camera.main when it is
	/// unset.
	/// </summary>
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate()
	{
		if (topLeft != null && bottomRight != null)
		{
			if (topLeft.gameObject.activeInHierarchy)
			{
				// Only topLeft's active state switches this camera on or off. bottomRight is read
				// even when it is inactive.
				Vector3 topLeftPos = sourceCamera.WorldToScreenPoint(topLeft.position);
				Vector3 bottomRightPos = sourceCamera.WorldToScreenPoint(bottomRight.position);

				// Screen y grows upwards, so the bottom corner gives the rect's y. Example on a
				// 1000x800 screen, topLeft (100,500) and bottomRight (300,200): rect (0.1, 0.25,
				// 0.2, 0.375).
				Rect r = new Rect(
					topLeftPos.x / Screen.width,
					bottomRightPos.y / Screen.height,
					(bottomRightPos.x - topLeftPos.x) / Screen.width,
					(topLeftPos.y - bottomRightPos.y) / Screen.height);

				// Scaling by the rect's height fraction keeps objects at their full-screen size
				// inside the smaller viewport.
				float size = fullSize * r.height;

				// Assigning only on change avoids needless camera updates every frame.
				if (r != mCam.rect) mCam.rect = r;
				if (mCam.orthographicSize != size) mCam.orthographicSize = size;

				mCam.enabled = true;
			}
			else
			{
				mCam.enabled = false;
			}
		}
	}
}
