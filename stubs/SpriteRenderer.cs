// Stand-in for the Unity engine (see README): shows a sprite.
namespace UnityEngine
{
	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}
}
