// Stand-in for the Unity engine (see README): a part attached to a GameObject.
namespace UnityEngine
{
	public class Component : Object
	{
		public bool enabled = true;

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal Component Clone() { return (Component)MemberwiseClone(); }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }

		public void BroadcastMessage(string methodName) { gameObject.BroadcastMessage(methodName); }
	}
}
