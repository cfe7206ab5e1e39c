// Stand-in for UnityEngine.Texture, Texture2D and Sprite (real pixels in memory, y = 0 the bottom row).
using System;

namespace UnityEngine
{
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, BGRA32 = 14 }
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }

	public class Texture : Object
	{
		internal int w, h;
		public int width { get { return w; } }
		public int height { get { return h; } }
		public FilterMode filterMode = FilterMode.Bilinear;
		public TextureWrapMode wrapMode = TextureWrapMode.Repeat;
		public float mipMapBias;
	}

	public class Texture2D : Texture
	{
		Color[] pixels;  // row by row from the bottom; null while every pixel is white

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		/// <summary>
		/// The format and mipmap arguments are ignored, unlike Unity, which creates the texture in
		/// the requested format.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			w = width;
			h = height;
		}

		internal static Texture2D Blank(string name) { return new Texture2D(5, 5) { name = name }; }
		internal static Texture2D FromPixels(string name, int width, int height, Color[] pixels)
		{
			return new Texture2D(width, height) { name = name, pixels = pixels };
		}

		internal override Object CloneAsset()
		{
			var t = (Texture2D)base.CloneAsset();
			if (pixels != null) t.pixels = (Color[])pixels.Clone();
			return t;
		}

		Color[] Pixels()
		{
			if (pixels == null)
			{
				pixels = new Color[w * h];
				for (int i = 0; i < pixels.Length; i++) pixels[i] = Color.white;
			}
			return pixels;
		}

		int Wrap(int v, int size)
		{
			if (wrapMode == TextureWrapMode.Clamp) return v < 0 ? 0 : v >= size ? size - 1 : v;
			v %= size;
			return v < 0 ? v + size : v;
		}

		public Color GetPixel(int x, int y) { return pixels == null ? Color.white : pixels[Wrap(y, h) * w + Wrap(x, w)]; }
		/// <summary>
		/// Coordinates outside the texture are dropped here, whereas Unity clamps or repeats them
		/// by the wrap mode, as GetPixel does.
		/// </summary>
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < w && y < h) Pixels()[y * w + x] = c; }
		public Color[] GetPixels() { return (Color[])Pixels().Clone(); }
		public Color32[] GetPixels32() { return Array.ConvertAll(Pixels(), c => (Color32)c); }
		public void SetPixels(Color[] colors) { Array.Copy(colors, Pixels(), Math.Min(colors.Length, w * h)); }
		public void ReadPixels(Rect source, int destX, int destY) { }  // nothing is drawn, so nothing to read
		public void Apply() { }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }
		public float pixelsPerUnit { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite
			{
				texture = texture, rect = rect, pixelsPerUnit = pixelsPerUnit,
				pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), name = texture == null ? "" : texture.name
			};
		}
	}
}
