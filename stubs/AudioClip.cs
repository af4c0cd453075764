// Stand-in for the Unity engine (see README): a sound, a blank placeholder with a name.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}
}
