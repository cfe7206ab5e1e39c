// Stand-in for UnityEngine.Resources: PNG files under the resources folder (blank white 5x5 when missing).
using System;
using System.Collections.Generic;
using System.IO;
using StbImageSharp;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();

		internal static void Clear() { textures.Clear(); }

		// A texture a test or the start hands over in place of a file.
		public static void Register(string path, Texture2D texture) { textures[path] = texture; }

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path, Type type)
		{
			// A path loaded as a plain Object always comes back as a texture, and a missing file
			// gives a blank texture, where Unity returns null.
			if (type == typeof(Object) || type == typeof(Texture) || type == typeof(Texture2D)) return LoadTexture(path);
			if (type == typeof(Sprite))
			{
				Texture2D t = LoadTexture(path);
				return Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
			}
			string name = Path.GetFileName(path);
			if (type == typeof(GameObject)) return Engine.BlankObject(name, null, true);
			if (typeof(Component).IsAssignableFrom(type)) return Engine.BlankObject(name, null, true).AddComponent(type);
			var o = (Object)Activator.CreateInstance(type, true);
			o.name = name;
			return o;
		}

		static Texture2D LoadTexture(string path)
		{
			Texture2D t;
			if (textures.TryGetValue(path, out t) && t) return t;
			string file = Path.Combine(Engine.resourcesPath, path + ".png");
			if (!File.Exists(file)) return textures[path] = Texture2D.Blank(path);
			ImageResult img = ImageResult.FromMemory(File.ReadAllBytes(file), ColorComponents.RedGreenBlueAlpha);
			var px = new Color[img.Width * img.Height];
			for (int y = 0; y < img.Height; y++)
				for (int x = 0; x < img.Width; x++)
				{
					int i = ((img.Height - 1 - y) * img.Width + x) * 4;
					px[y * img.Width + x] = new Color32(img.Data[i], img.Data[i + 1], img.Data[i + 2], img.Data[i + 3]);
				}
			return textures[path] = Texture2D.FromPixels(Path.GetFileName(path), img.Width, img.Height, px);
		}

		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}
}
