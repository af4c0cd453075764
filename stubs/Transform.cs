// Stand-in for the Unity engine (see README): position and rotation relative to the parent.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		// Setting the parent keeps the world pose.
		public Transform parent
		{
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				SetParent(value);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		internal void SetParent(Transform value)
		{
			if (!ReferenceEquals(parentTransform, null)) {
				parentTransform.children.Remove(this);
			}
			parentTransform = value;
			if (!ReferenceEquals(value, null)) {
				value.children.Add(this);
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Transform FindChild(string childName) { return children.FirstOrDefault(c => c.name == childName); }

		public void LookAt(Transform target)
		{
			Vector3 direction = target.position - position;
			if (direction != Vector3.zero) {
				rotation = Quaternion.LookRotation(direction);
			}
		}

		// Moves along the object's own axes.
		public void Translate(Vector3 translation) { position = position + rotation * translation; }
	}
}
