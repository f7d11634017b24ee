// Stand-in for the Unity engine's GameObject (not the real engine): components, activation and messages by name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool template;
		internal bool dying;
		bool active = true;
		public int layer;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			EngineHost.scene.Add(this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf => active;

		public bool activeInHierarchy => active && !dying && ((object)transform.parent != null ? transform.parent.gameObject.activeInHierarchy : !template);

		public void SetActive(bool value)
		{
			if (active != value)
			{
				active = value;
				EngineHost.Refresh(this);
			}
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.gameObject = this;
			components.Add(c);
			EngineHost.Refresh(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T t)
				{
					return t;
				}
			}
			return default(T);
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			Find(found, false, includeInactive);
			return found.Count > 0 ? found[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			Find(found, true, includeInactive);
			return found.ToArray();
		}

		void Find<T>(List<T> found, bool all, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
			{
				return;
			}
			foreach (Component c in components)
			{
				if (c is T t)
				{
					found.Add(t);
					if (!all)
					{
						return;
					}
				}
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Find(found, all, includeInactive);
				if (!all && found.Count > 0)
				{
					return;
				}
			}
		}

		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			if (activeInHierarchy)
			{
				foreach (Component c in components.ToArray())
				{
					if (c is MonoBehaviour m)
					{
						received |= EngineHost.Message(m, methodName, value);
					}
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				// Logged as a plain message here; Unity reports a missing receiver as an error.
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}
	}
}
