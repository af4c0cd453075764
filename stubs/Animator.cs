// Stand-in for the Unity engine (see README): keeps the animation parameters, which can be read back.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Component
	{
		readonly Dictionary<string, int> parameters = new Dictionary<string, int>();

		public void SetInteger(string name, int value) { parameters[name] = value; }

		// A trigger reads back as the number of times it was set.
		public void SetTrigger(string name) { parameters[name] = GetInteger(name) + 1; }

		public int GetInteger(string name)
		{
			int value;
			return parameters.TryGetValue(name, out value) ? value : 0;
		}
	}
}
