// Stand-in for the Unity engine (see README): a body that the frame loop moves by its velocity.
namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;

		// A force applied for one physics step of 0.02 seconds.
		public void AddForce(Vector3 force) { velocity = velocity + force * 0.02f / mass; }
	}
}
