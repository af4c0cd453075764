// Stand-in for the Unity engine (see README): the handlers that a click runs.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		readonly List<Action> listeners = new List<Action>();

		public void AddListener(Action call) { listeners.Add(call); }

		// An exception in a handler is logged, and the other handlers still run.
		public void Invoke()
		{
			foreach (Action call in listeners.ToArray()) {
				try {
					call();
				} catch (Exception e) {
					Debug.Log("Exception in a click handler: " + e);
				}
			}
		}
	}
}
