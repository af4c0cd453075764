// Stand-in for the Unity engine's UI (see README): a button, clicked by the start.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Button : Component
	{
		public Image image;
		public UnityEvent onClick = new UnityEvent();
	}
}
