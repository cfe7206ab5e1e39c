// Stand-in for 2D Toolkit's tk2dCamera, tk2dCameraAnchor and tk2dSystem: a pixel-per-unit camera over the stand-in screen; nothing is drawn.
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
	public int nativeResolutionWidth = 1280;
	float zoomFactor = 1f;

	public float ZoomFactor
	{
		get { return zoomFactor; }
		set { zoomFactor = value; UpdateCameraMatrix(); }
	}

	// What the camera sees, around its position: one unit a screen pixel, divided by the zoom.
	public Rect ScreenExtents
	{
		get
		{
			float w = Screen.width / zoomFactor, h = Screen.height / zoomFactor;
			return new Rect(-w / 2, -h / 2, w, h);
		}
	}

	void Start()
	{
		UpdateCameraMatrix();
	}

	// Sets the engine camera on this object to the matching orthographic size.
	public void UpdateCameraMatrix()
	{
		Camera cam = GetComponent<Camera>();
		if (cam == null) return;
		cam.orthographic = true;
		cam.orthographicSize = ScreenExtents.height / 2;
	}
}

// Anchors keep the place the scene gave them.
public class tk2dCameraAnchor : MonoBehaviour
{
	public void ForceUpdateTransform() { }
}

public static class tk2dSystem
{
	// "1x", "2x" or "4x", chosen by the game from the screen size; "" until then.
	public static string CurrentPlatform = "";

	static tk2dSystem()
	{
		Engine.OnReset += () => CurrentPlatform = "";
	}
}
