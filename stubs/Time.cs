// Stand-in for the Unity engine (see README): the frame clock, scaled by timeScale.
namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;

		public static float deltaTime { get; internal set; }
	}
}
