// Stand-in for the Unity engine (see README): a picture on the screen.
namespace UnityEngine
{
	public class GUITexture : Component
	{
		public Rect pixelInset;

		public Rect GetScreenRect() { return pixelInset; }
	}
}
