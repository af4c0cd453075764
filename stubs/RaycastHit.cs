// Stand-in for the Unity engine (see README): what a ray hit.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;

		public Transform transform { get { return collider.transform; } }
	}
}
