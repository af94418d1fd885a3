// Stand-in for UnityEngine's Texture, Texture2D, TextureFormat, Cubemap and Sprite (Unity is not here):
// no pixels; a texture keeps the image bytes it loaded (size read from the PNG/JPEG header) and gives them back.
using System;

namespace UnityEngine
{
	public enum TextureFormat { RGB24 = 3 }

	public class Texture : Object
	{
		protected int m_Width, m_Height;

		public int width { get { return m_Width; } }
		public int height { get { return m_Height; } }
	}

	public class Texture2D : Texture
	{
		// A blank 8x8 white JPEG: what a texture that never loaded an image encodes to.
		static readonly byte[] Blank = Convert.FromBase64String(
			"/9j/4AAQSkZJRgABAQAAAQABAAD/2wBDAAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAgICAj/wAALCAAIAAgBAREA/8QAFAABAAAAAAAAAAAAAAAAAAAAB//EABQQAQAAAAAAAAAAAAAAAAAAAAD/2gAIAQEAAD8Af3//2Q==");

		byte[] m_Image;

		Texture2D() { }

		public Texture2D(int width, int height) { m_Width = width; m_Height = height; }

		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }

		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length == 0) return false;
			m_Image = (byte[])data.Clone();
			if (ImageSize(data, out int w, out int h)) { m_Width = w; m_Height = h; }
			return true;
		}

		public byte[] EncodeToJPG(int quality) { return (byte[])(m_Image ?? Blank).Clone(); }

		public byte[] EncodeToJPG() { return EncodeToJPG(75); }

		// Width and height from a PNG's IHDR or a JPEG's start-of-frame marker.
		static bool ImageSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
			{
				w = d[16] << 24 | d[17] << 16 | d[18] << 8 | d[19];
				h = d[20] << 24 | d[21] << 16 | d[22] << 8 | d[23];
				return true;
			}
			if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8) return false;
			int i = 2;
			while (i + 9 < d.Length && d[i] == 0xFF)
			{
				byte marker = d[i + 1];
				int len = d[i + 2] << 8 | d[i + 3];
				if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
				{
					h = d[i + 5] << 8 | d[i + 6];
					w = d[i + 7] << 8 | d[i + 8];
					return true;
				}
				i += 2 + len;
			}
			return false;
		}
	}

	public class Cubemap : Texture
	{
		Cubemap() { }

		public Cubemap(int width, TextureFormat format, bool mipChain) { m_Width = m_Height = width; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		Sprite() { }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, rect = rect };
		}
	}
}
