// Stand-in for the Unity engine's UI (see README): a picture, or a bar through its fill.
namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
		public float fillAmount = 1;
		public Color color = Color.white;
		public bool raycastTarget = true;
	}
}
