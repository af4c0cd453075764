// Stand-in for the Unity engine (see README): the base of colliders.
namespace UnityEngine
{
	public class Collider : Component
	{
	}
}
