using UnityEngine;
using Vuforia;

/// <summary>
/// A copy of one camera picture: its size and its pixels, rows from the top of the picture.
/// </summary>
public class ImageData {
	public int Width { get; private set; }
	public int Height { get; private set; }
	public bool Valid { get; private set; }
	public float AspectRatio { get { return (float)Width / Height; } }

	private byte[] m_Pixels;
	private int m_Step;

	public void ExtractPixels(Image image) {
		Width = image.Width;
		Height = image.Height;
		m_Pixels = (byte[])image.Pixels.Clone();
		m_Step = image.PixelFormat == Image.PIXEL_FORMAT.GRAYSCALE ? 1 : 3;
		Valid = Width > 0 && Height > 0;
	}

	/// <summary>
	/// x counts from the left, y from the top row of the picture.
	/// </summary>
	public Color GetPixel(int x, int y) {
		int i = (y * Width + x) * m_Step;
		if (m_Step == 1) {
			return new Color(m_Pixels[i] / 255f, m_Pixels[i] / 255f, m_Pixels[i] / 255f);
		}
		return new Color(m_Pixels[i] / 255f, m_Pixels[i + 1] / 255f, m_Pixels[i + 2] / 255f);
	}
}
