// Stand-in for the Unity engine's Texture, Texture2D and RenderTexture (UnityEngine): a plain replacement written from the game's calls (not from the engine maker's sources).
using System;
using System.Collections.Generic;
using BigGustave;

namespace UnityEngine
{
	public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
	public enum RenderTextureFormat { ARGB32 = 0 }
	public enum FilterMode { Bilinear = 1, Trilinear = 2 }
	public enum TextureWrapMode { Repeat = 0, Clamp = 1 }

	//! @brief	Base of the textures: size and sampling settings.
	public abstract class Texture : Object
	{
		public TextureWrapMode wrapMode;
		public FilterMode filterMode = FilterMode.Bilinear;
		public int anisoLevel = 1;
		public abstract int width { get; }
		public abstract int height { get; }
	}

	//! @brief	A pixel store (rows from the bottom), PNG through BigGustave.
	public class Texture2D : Texture
	{
		int m_Width, m_Height;
		Color[] m_Pixels;
		TextureFormat m_Format;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true, false) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height, format, mipmap, false) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear)
		{
			m_Width = width; m_Height = height; m_Format = format;
			m_Pixels = new Color[width * height];
		}

		public override int width { get { return m_Width; } }
		public override int height { get { return m_Height; } }

		bool HasAlpha { get { return m_Format != TextureFormat.RGB24; } }

		Color Store(Color c)
		{
			return new Color(Mathf.Clamp01(c.r), Mathf.Clamp01(c.g), Mathf.Clamp01(c.b), HasAlpha ? Mathf.Clamp01(c.a) : 1f);
		}

		int Index(int x, int y)
		{
			if (wrapMode == TextureWrapMode.Repeat) {
				x %= m_Width; if (x < 0) x += m_Width;
				y %= m_Height; if (y < 0) y += m_Height;
			} else {
				x = Math.Max(0, Math.Min(m_Width - 1, x));
				y = Math.Max(0, Math.Min(m_Height - 1, y));
			}
			return y * m_Width + x;
		}

		public Color GetPixel(int x, int y)
		{
			Color c = m_Pixels[Index(x, y)];
			if (!HasAlpha) c.a = 1f;
			return c;
		}

		//! @brief	Filtered colour at normalized (u, v), texel centres at (i + 0.5) / size, edges by wrapMode.
		public Color GetPixelBilinear(float u, float v)
		{
			float fx = u * m_Width - 0.5f, fy = v * m_Height - 0.5f;
			int x0 = (int)Math.Floor(fx), y0 = (int)Math.Floor(fy);
			float tx = fx - x0, ty = fy - y0;
			Color a = Mix(GetPixel(x0, y0), GetPixel(x0 + 1, y0), tx), b = Mix(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), tx);
			return Mix(a, b, ty);
		}

		static Color Mix(Color a, Color b, float t)
		{
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public void SetPixel(int x, int y, Color color) { m_Pixels[Index(x, y)] = Store(color); }

		public Color[] GetPixels()
		{
			Color[] c = (Color[])m_Pixels.Clone();
			if (!HasAlpha) for (int i = 0; i < c.Length; i++) c[i].a = 1f;
			return c;
		}

		public void SetPixels(Color[] colors)
		{
			for (int i = 0; i < colors.Length; i++) m_Pixels[i] = Store(colors[i]);
		}

		//! @brief	Nothing to upload: the pixel store is what is drawn and read.
		public void Apply() { }

		//! @brief	Copies a rectangle (pixels, bottom-left origin) of RenderTexture.active, or of the screen when none is active
		//!			(the screen is drawn first by Camera.RenderScreen), to (destX, destY) of this texture.
		public void ReadPixels(Rect source, int destX, int destY) { ReadPixels(source, destX, destY, true); }
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
			Color[] src; int sw, sh;
			RenderTexture rt = RenderTexture.active;
			if (rt != null) { src = rt.Pixels; sw = rt.width; sh = rt.height; }
			else { Camera.RenderScreen(); src = Camera.screenBuffer; sw = Screen.width; sh = Screen.height; }
			int sx0 = (int)source.x, sy0 = (int)source.y, w = (int)source.width, h = (int)source.height;
			for (int y = 0; y < h; y++) {
				int sy = sy0 + y, dy = destY + y;
				if (sy < 0 || sy >= sh || dy < 0 || dy >= m_Height) continue;
				for (int x = 0; x < w; x++) {
					int sx = sx0 + x, dx = destX + x;
					if (sx < 0 || sx >= sw || dx < 0 || dx >= m_Width) continue;
					m_Pixels[dy * m_Width + dx] = Store(src[sy * sw + sx]);
				}
			}
		}

		static byte Byte(float v) { return (byte)Math.Round(Mathf.Clamp01(v) * 255f); }

		//! @brief	PNG bytes (top row first, as PNG stores them); alpha kept for formats that have it.
		public byte[] EncodeToPNG()
		{
			PngBuilder b = PngBuilder.Create(m_Width, m_Height, HasAlpha);
			for (int y = 0; y < m_Height; y++) for (int x = 0; x < m_Width; x++) {
				Color c = m_Pixels[y * m_Width + x];
				b.SetPixel(new Pixel(Byte(c.r), Byte(c.g), Byte(c.b), HasAlpha ? Byte(c.a) : (byte)255, false), x, m_Height - 1 - y);
			}
			return b.Save(new PngBuilder.SaveOptions());
		}

		//! @brief	Replaces size and pixels with a PNG's (format becomes ARGB32); false, texture unchanged, when the bytes are no PNG.
		public bool LoadImage(byte[] data)
		{
			Png png;
			try { png = Png.Open(data, new PngOpenerSettings()); }
			catch (Exception) { return false; }
			int w = png.Width, h = png.Height;
			Color[] px = new Color[w * h];
			for (int y = 0; y < h; y++) for (int x = 0; x < w; x++) {
				Pixel p = png.GetPixel(x, y);
				px[(h - 1 - y) * w + x] = new Color(p.R / 255f, p.G / 255f, p.B / 255f, png.HasAlphaChannel ? p.A / 255f : 1f);
			}
			m_Width = w; m_Height = h; m_Pixels = px; m_Format = TextureFormat.ARGB32;
			return true;
		}
	}

	//! @brief	A camera target: a pixel store a Camera renders into and Texture2D.ReadPixels reads while it is active.
	public class RenderTexture : Texture
	{
		//! @brief	The texture Texture2D.ReadPixels reads; null means the screen.
		public static RenderTexture active;

		readonly int m_Width, m_Height;
		//! @brief	The pixels (rows from the bottom).
		internal readonly Color[] Pixels;

		public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
		{
			m_Width = width; m_Height = height;
			Pixels = new Color[width * height];
		}

		public override int width { get { return m_Width; } }
		public override int height { get { return m_Height; } }
	}
}
