// Stand-in for the Unity engine (see README): a script; the engine finds its Awake, Start, Update
// and OnTriggerEnter by name.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool started;

		public void Invoke(string methodName, float time) { Engine.AddTimer(this, methodName, time, -1); }

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.AddTimer(this, methodName, time, repeatRate);
		}

		public void StartCoroutine(IEnumerator routine) { Engine.Advance(this, routine); }

		public static void print(object message) { Debug.Log(message); }
	}
}
