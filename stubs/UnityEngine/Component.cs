// Stand-in for the Unity engine's Component and Behaviour (not the real engine).
namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);

		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);

		public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, null, options);

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => gameObject.SendMessage(methodName, value, options);
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get
			{
				return on;
			}
			set
			{
				if (on != value)
				{
					on = value;
					// Only attached MonoBehaviours are passed on; other Behaviours here just keep
					// the flag, whereas Unity applies enabled to every Behaviour.
					if (this is MonoBehaviour m && gameObject != null)
					{
						EngineHost.Refresh(m);
					}
				}
			}
		}
	}
}
