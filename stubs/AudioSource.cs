// Stand-in for the Unity engine (see README): a speaker that writes the name of what it plays to
// the console.
namespace UnityEngine
{
	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Debug.Log("[sound] " + (clip == null ? "none" : clip.name));
		}

		public void Stop() { isPlaying = false; }
	}
}
