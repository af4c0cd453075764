// Stand-in for the Unity engine (see README): an axis-aligned box around the object's position.
using System;

namespace UnityEngine
{
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		Vector3 Min { get { return transform.position + center - size / 2; } }

		Vector3 Max { get { return transform.position + center + size / 2; } }

		internal bool Overlaps(BoxCollider other)
		{
			Vector3 min = Min, max = Max, otherMin = other.Min, otherMax = other.Max;
			return min.x < otherMax.x && otherMin.x < max.x && min.y < otherMax.y && otherMin.y < max.y
				&& min.z < otherMax.z && otherMin.z < max.z;
		}

		internal bool Intersect(Ray ray, out float distance)
		{
			float near = 0, far = float.MaxValue;
			float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] low = { Min.x, Min.y, Min.z };
			float[] high = { Max.x, Max.y, Max.z };
			for (int i = 0; i < 3; i++) {
				if (Math.Abs(direction[i]) < 1e-6f) {
					if (origin[i] < low[i] || origin[i] > high[i]) {
						near = float.MaxValue;
					}
					continue;
				}
				float a = (low[i] - origin[i]) / direction[i], b = (high[i] - origin[i]) / direction[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			distance = near;
			return near <= far;
		}
	}
}
