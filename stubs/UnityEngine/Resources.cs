// Stand-in for the Unity engine: Resources, RenderSettings, Material, Texture2D and Sprite, with only the members that Roseistry calls.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object> ();

		public static Object Load (string path)
		{
			return assets.TryGetValue (path, out Object asset) ? asset : null;
		}

		// Not Unity API: the host registers what Unity would find under a Resources folder
		public static void Add (string path, GameObject asset)
		{
			asset.MakeAsset ();
			assets [path] = asset;
		}
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public class Material : Object
	{
	}

	public class Texture2D : Object
	{
		public readonly int width, height;

		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		// The size read from a PNG or JPEG header; other data gives Unity's 8x8 stand-in texture
		internal static Texture2D FromImage (byte[] data)
		{
			if (data.Length > 24 && data [0] == 0x89 && data [1] == 'P' && data [2] == 'N' && data [3] == 'G') {
				return new Texture2D (BigEndian (data, 16, 4), BigEndian (data, 20, 4));
			}
			for (int i = 2; data.Length > 1 && data [0] == 0xFF && data [1] == 0xD8 && i + 8 < data.Length; i += 2 + BigEndian (data, i + 2, 2)) {
				byte marker = data [i + 1];
				if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC) {
					return new Texture2D (BigEndian (data, i + 7, 2), BigEndian (data, i + 5, 2));
				}
			}
			return new Texture2D (8, 8);
		}

		static int BigEndian (byte[] data, int offset, int count)
		{
			int value = 0;
			for (int i = 0; i < count; i++) {
				value = (value << 8) | data [offset + i];
			}
			return value;
		}
	}

	public class Sprite : Object
	{
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { name = texture.name };
		}
	}
}
