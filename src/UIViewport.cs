using UnityEngine;

/// <summary>
/// Make sure to set "Orthographic size" on the camera to 1/2 the height of the world.
/// For example, if screen height = 30, set this to 15.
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

	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null)
			sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null) {
			Vector3 tl = sourceCamera.WorldToScreenPoint (topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint (bottomRight.position);

			// Normalized viewport; y starts at bottomRight since screen y grows upward. On
			// 1000x500, tl (100,400) and br (300,100) give (0.1, 0.2, 0.2, 0.6).
			Rect rect = new Rect (tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

			// fullSize is the orthographic size at full screen height.
			float hwr = fullSize * rect.height;

			if (rect != mCam.rect)
				mCam.rect = rect;
			if (mCam.orthographicSize != hwr)
				mCam.orthographicSize = hwr;
		}
	}
}
