/*
 * Sizes this camera's viewport to the screen area between two world markers as seen by a source
 * camera, and scales its orthographic size to match.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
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
		if (topLeft != null && bottomRight != null)
		{
			Vector3 a = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 b = sourceCamera.WorldToScreenPoint(bottomRight.position);
			
			// Screen y grows upward, so the bottom-right marker gives the lower edge; on a
			// 1000x800 screen with a=(100,600) and b=(500,200), rect is (0.1, 0.25, 0.4, 0.5).
			Rect rect = new Rect(a.x/Screen.width, b.y/Screen.height, (b.x-a.x)/Screen.width, (a.y-b.y)/Screen.height);
			float size = fullSize * rect.height;
			
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
