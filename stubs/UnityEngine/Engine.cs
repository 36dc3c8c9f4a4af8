// Stand-in for the Unity engine's loop, the one part with no Unity name: the example and the tests
// drive it. Time is kept in microseconds, so waits end on the same step every run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour target, string method, long due)> invokes = new List<(MonoBehaviour, string, long)>();
		static readonly List<(MonoBehaviour target, IEnumerator routine, long due)> coroutines = new List<(MonoBehaviour, IEnumerator, long)>();
		static readonly List<(Collider a, Collider b)> contacts = new List<(Collider, Collider)>();
		internal static long now;

		public static IReadOnlyList<GameObject> Objects => objects;

		// Empties the scene, as loading a new scene does.
		public static void Clear()
		{
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			contacts.Clear();
		}

		// Opens a contact between two colliders, as the physics engine reports an overlap.
		public static void Touch(Collider a, Collider b)
		{
			contacts.Add((a, b));
		}

		public static void Release(Collider a, Collider b)
		{
			contacts.Remove((a, b));
			a.gameObject.SendMessage("OnTriggerExit", b);
			b.gameObject.SendMessage("OnTriggerExit", a);
		}

		public static void Step(float deltaTime)
		{
			now += Ticks(deltaTime);
			Time.time = now / 1e6f;
			Time.deltaTime = deltaTime;
			foreach (var behaviour in Behaviours().Where(b => !b.started))
			{
				behaviour.started = true;
				behaviour.Call("Start");
			}
			foreach (var (a, b) in contacts.ToList())
			{
				if (a.enabled && b.enabled && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
				{
					a.gameObject.SendMessage("OnTriggerStay", b);
					b.gameObject.SendMessage("OnTriggerStay", a);
				}
			}
			foreach (var behaviour in Behaviours())
			{
				behaviour.Call("Update");
			}
			foreach (var call in invokes.Where(i => i.due <= now).ToList())
			{
				invokes.Remove(call);
				call.target.Call(call.method);
			}
			foreach (var coroutine in coroutines.Where(c => c.due <= now).ToList())
			{
				coroutines.Remove(coroutine);
				Resume(coroutine.target, coroutine.routine);
			}
		}

		internal static void Resume(MonoBehaviour target, IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				coroutines.Add((target, routine, now + Ticks((routine.Current as WaitForSeconds)?.seconds ?? 0)));
			}
		}

		internal static long Ticks(float seconds)
		{
			return (long)Math.Round(seconds * 1e6);
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}
	}
}
