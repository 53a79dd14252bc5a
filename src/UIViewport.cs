using UnityEngine;

[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Camera whose viewport will be used as a reference for the area of the screen to occupy.
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// Transform that will act as the top-left corner of the viewport.
	/// </summary>

	public Transform topLeft;

	/// <summary>
	/// Transform that will act as the bottom-right corner of the viewport.
	/// </summary>

	public Transform bottomRight;

	/// <summary>
	/// Value between 0 and 1 that specifies the value to multiply to the camera's 'orthographicSize' value.
	/// If the topLeft and bottomRight take up the entire space of the screen, viewport will take up the entire space
	/// of the screen up to this zoom factor's value. If zoom factor is 1, for example, the minimum possible
	/// pixel size taken by the area defined by the topLeft and bottomRight transforms will be the same height as
	/// the screen height.
	/// </summary>

	public float fullSize = 1f;

	// Camera used for the viewport adjustments.
	Camera mCam;

	/// <summary>
	/// Falls back to the main camera when no source camera is set; mCam is the camera this
	/// component requires.
	/// </summary>
	void Start () { mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		// Runs in LateUpdate, after all Update calls, so corners moved this frame are read at
		// their final positions. Does nothing unless both corners are set.
		if (topLeft != null && bottomRight != null)
		{
			// Screen y grows upward, so the rect's y comes from bottomRight and its height is tl.y
			// - br.y. For example, tl.y 600 and br.y 200 on an 800-high screen give y 0.25 and
			// height 0.5, so fullSize 1 sets orthographicSize 0.5.
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Viewport's camera rect in 0-1 coordinates
			Rect rect = new Rect(
				tl.x / Screen.width,
				br.y / Screen.height,
				(br.x - tl.x) / Screen.width,
				(tl.y - br.y) / Screen.height);

			// Desired height to have the viewport area not fill the entire screen
			float h = fullSize * rect.height;

			// Only change the rect if the viewport changes
			if (rect != mCam.rect) mCam.rect = rect;

			// Only change the camera's size if the viewport's height changes -- allows other systems to change these values
			if (mCam.orthographicSize != h) mCam.orthographicSize = h;
		}
	}
}
