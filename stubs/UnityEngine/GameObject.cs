// Stand-in for the Unity engine: a scene object. Every GameObject belongs to the one scene.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = Add(new Transform());
			Engine.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			// Unity would also call OnEnable or OnDisable here; this stub does not.
			activeSelf = value;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Awake runs here even on an inactive object; Unity defers it until activation.
			var component = Add(new T());
			(component as MonoBehaviour)?.Call("Awake");
			return component;
		}

		// Calls the method, public or not, on each MonoBehaviour of this object.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				behaviour.Call(methodName, value);
			}
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		T Add<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		internal GameObject Copy(Transform parent, List<MonoBehaviour> woken)
		{
			var copy = new GameObject(name) { activeSelf = activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.localRotation = transform.localRotation;
			foreach (var component in components.Where(c => !(c is Transform)))
			{
				var clone = copy.Add(component.Copy());
				if (clone is MonoBehaviour behaviour)
				{
					behaviour.started = false;
					woken.Add(behaviour);
				}
			}
			foreach (var child in Engine.objects.Where(o => o.transform.parent == transform).ToList())
			{
				child.Copy(copy.transform, woken);
			}
			return copy;
		}
	}
}
