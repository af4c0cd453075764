// Stand-in for the Unity engine's UI (see README): a label.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
		public int fontSize = 14;
	}
}
