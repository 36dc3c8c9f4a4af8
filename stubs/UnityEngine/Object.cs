// Stand-in for the Unity engine, which is the host and is not rebuilt: only the members that the
// project's code calls.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// Copies a GameObject with its components and children, then wakes the copies' behaviours.
		public static Object Instantiate(Object original)
		{
			var woken = new List<MonoBehaviour>();
			var copy = ((GameObject)original).Copy(null, woken);
			copy.name = original.name + "(Clone)";
			foreach (var behaviour in woken)
			{
				behaviour.Call("Awake");
			}
			return copy;
		}
	}
}
