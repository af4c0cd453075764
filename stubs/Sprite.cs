// Stand-in for the Unity engine (see README): a picture, a blank placeholder with a name.
namespace UnityEngine
{
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}
}
