// Stand-in for the painting asset's MobilePaint component, which can't be had here: it keeps the brush
// settings that the scripts set; the drawing itself is the renderer's and is not rebuilt.
using UnityEngine;

namespace ixbeZa
{
	public class MobilePaint : MonoBehaviour
	{
		public enum DrawMode { Default, Brush }

		public DrawMode drawMode;
		public Color paintColor;
		public Color clearColor = Color.white;
		public int brushSize;

		public void SetDrawModeBrush() { drawMode = DrawMode.Brush; }
	}
}
