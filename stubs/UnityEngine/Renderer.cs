// Stand-in for UnityEngine.Renderer, MeshRenderer, SpriteRenderer, Material and Shader (state only, no drawing).
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material mat;
		public bool enabled = true;
		public int sortingOrder;
		/// <summary>
		/// Unity makes a per-renderer copy of the shared material when material is read. This stub
		/// hands back the very same object through both properties.
		/// </summary>
		public Material material { get { return mat ?? (mat = new Material("") { name = "Default-Material" }); } set { mat = value; } }
		public Material sharedMaterial { get { return material; } set { mat = value; } }

		// A unit square on the transform, scaled by its world scale.
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), 0f));
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Shader : Object { }

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;

		public Material(string contents) { shader = new Shader { name = contents }; name = contents; }
		public Material(Material source)
		{
			if (source == null) return;
			shader = source.shader; color = source.color; mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset; name = source.name;
		}
		public bool SetPass(int pass) { return true; }
		public void SetTexture(string property, Texture t) { if (property == "_MainTex") mainTexture = t; }
		public void SetTextureOffset(string property, Vector2 offset) { mainTextureOffset = offset; }
	}
}
