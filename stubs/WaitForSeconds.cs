// Stand-in for the Unity engine (see README): a coroutine's wait, in scaled time.
namespace UnityEngine
{
	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
