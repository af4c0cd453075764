// Stand-in for the Unity engine (see README): scene loading.
namespace UnityEngine
{
	public static class Application
	{
		// Loads at the end of the frame.
		public static void LoadLevel(string name) { Engine.pendingScene = name; }
	}
}
