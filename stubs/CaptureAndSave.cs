// Stand-in for the screenshot asset's CaptureAndSave component, which can't be had here: the renderer is
// not rebuilt, so the captured band is blank; it is written as a white PGM image of the band's size.
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public class CaptureAndSave : MonoBehaviour
{
	public void CaptureAndSaveToAlbum(int x, int y, int width, int height)
	{
		string album = Path.Combine(Application.persistentDataPath, "Album");
		Directory.CreateDirectory(album);
		string path = Path.Combine(album, "Picture" + DateTime.Now.Ticks + ".pgm");
		byte[] pixels = new byte[width * height];
		Array.Fill(pixels, (byte)255);
		File.WriteAllBytes(path, Encoding.ASCII.GetBytes("P5\n" + width + " " + height + "\n255\n").Concat(pixels).ToArray());
		Debug.Log("CaptureAndSave: (" + x + ", " + y + ", " + width + ", " + height + ") saved to " + path);
	}
}
