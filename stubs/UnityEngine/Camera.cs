// Stand-in for UnityEngine.Camera (orthographic screen / viewport / world maths; rotation ignored).
namespace UnityEngine
{

	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 360f;
		public float depth;
		public Color backgroundColor = Color.black;
		public int cullingMask = -1;
		public Rect rect = new Rect(0, 0, 1, 1);
		float aspectSet = -1f;

		public static Camera main
		{
			get
			{
				// When no enabled camera is tagged MainCamera, this falls back to the first
				// enabled camera; Unity returns null in that case.
				Camera first = null;
				foreach (Object o in Engine.FindAll(typeof(Camera)))
				{
					var c = (Camera)o;
					if (!c.enabledField) continue;
					if (c.go.tag == "MainCamera") return c;
					if (first == null) first = c;
				}
				return first;
			}
		}

		public int pixelWidth { get { return (int)(Screen.width * rect.width); } }
		public int pixelHeight { get { return (int)(Screen.height * rect.height); } }
		public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, pixelWidth, pixelHeight); } }
		public float aspect
		{
			get { return aspectSet > 0f ? aspectSet : pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; }
			set { aspectSet = value; }
		}
		public void ResetAspect() { aspectSet = -1f; }

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector3 p = transform.position;
			// The maths is orthographic even when orthographic is false.
			return new Vector3(p.x + (v.x - 0.5f) * 2f * orthographicSize * aspect, p.y + (v.y - 0.5f) * 2f * orthographicSize, p.z + v.z);
		}
		public Vector3 WorldToViewportPoint(Vector3 w)
		{
			Vector3 p = transform.position;
			return new Vector3((w.x - p.x) / (2f * orthographicSize * aspect) + 0.5f, (w.y - p.y) / (2f * orthographicSize) + 0.5f, w.z - p.z);
		}
		public Vector3 ScreenToViewportPoint(Vector3 s)
		{
			Rect r = pixelRect;
			return new Vector3((s.x - r.x) / r.width, (s.y - r.y) / r.height, s.z);
		}
		public Vector3 ViewportToScreenPoint(Vector3 v)
		{
			Rect r = pixelRect;
			return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(ScreenToViewportPoint(s)); }
		public Vector3 WorldToScreenPoint(Vector3 w) { return ViewportToScreenPoint(WorldToViewportPoint(w)); }
	}
}
