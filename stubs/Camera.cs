// Stand-in for the Unity engine (see README): a straight top-down view, where screen (x, y) looks
// down on world (x, z).
using System.Linq;

namespace UnityEngine
{
	public class Camera : Component
	{
		public static Camera main
		{
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		public Ray ScreenPointToRay(Vector3 point)
		{
			return new Ray(new Vector3(point.x, transform.position.y, point.y), Vector3.down);
		}
	}
}
