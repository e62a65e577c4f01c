// A plain stand-in for the Unity engine's screen and textures: the host sets the resolution, and a
// texture keeps the pixels that Apply last uploaded, which GUI.DrawTexture records.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; private set; } = 800;
		public static int height { get; private set; } = 600;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public enum TextureFormat
	{
		ARGB32
	}

	public class Texture : Object
	{
		internal Color[] uploaded;
	}

	public class Texture2D : Texture
	{
		private readonly int width;
		private readonly Color[] pixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			this.width = width;
			pixels = new Color[width * height];
			uploaded = new Color[pixels.Length];
		}

		public void SetPixel(int x, int y, Color color)
		{
			pixels[y * width + x] = color;
		}

		public void Apply()
		{
			pixels.CopyTo(uploaded, 0);
		}
	}
}
