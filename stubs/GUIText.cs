// Stand-in for the Unity engine (see README): a text on the screen.
namespace UnityEngine
{
	public class GUIText : Component
	{
		public string text;
	}
}
