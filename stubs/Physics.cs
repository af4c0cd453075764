// Stand-in for the Unity engine (see README): rays against the boxes of enabled colliders.
namespace UnityEngine
{
	public static class Physics
	{
		// The nearest hit on the mask's layers.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach (BoxCollider box in Engine.Colliders()) {
				float distance;
				if ((layerMask & (1 << box.gameObject.layer)) != 0 && box.Intersect(ray, out distance) && distance <= nearest) {
					nearest = distance;
					hitInfo = new RaycastHit { point = ray.origin + ray.direction * distance, collider = box };
				}
			}
			return hitInfo.collider != null;
		}
	}
}
