// Stand-in for the Unity engine (see README): an object of a scene, with its components.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool persistent;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get; internal set; }

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool wasActive = activeInHierarchy;
			activeSelf = value;
			if (!wasActive && activeInHierarchy) {
				Engine.Wake(this);
			}
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			Engine.Wake(this);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>() { return ActiveTree().SelectMany(g => g.components.OfType<T>()).ToArray(); }

		internal IEnumerable<GameObject> ActiveTree()
		{
			if (!activeInHierarchy) {
				return Enumerable.Empty<GameObject>();
			}
			return new[] { this }.Concat(transform.children.ToList().SelectMany(c => c.gameObject.ActiveTree()));
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) {
				Engine.Call(behaviour, methodName, value);
			}
		}

		public void BroadcastMessage(string methodName)
		{
			foreach (GameObject go in ActiveTree().ToList()) {
				go.SendMessage(methodName);
			}
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
		}
	}
}
