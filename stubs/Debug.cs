// Stand-in for the Unity engine (see README): the console log.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
	}
}
