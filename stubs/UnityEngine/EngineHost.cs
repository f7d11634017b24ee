// Stand-in for the Unity engine's player loop (not the real engine): tests drive frames with Reset, Step and Run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Object> doomed = new List<Object>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Reset()
		{
			foreach (GameObject go in scene)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
				{
					c.destroyed = true;
				}
			}
			scene.Clear();
			coroutines.Clear();
			invokes.Clear();
			doomed.Clear();
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0f;
			Time.frameCount = 0;
			Time.timeScale = 1f;
			// A fixed 1280 by 720 screen, whereas Unity reports the real window or display size.
			Screen.width = 1280;
			Screen.height = 720;
			Screen.sleepTimeout = -2;
			PlayerPrefs.prefs.Clear();
			Input.Reset();
			Application.loadedLevelName = Application.lastOpenedURL = null;
			Application.quitRequested = false;
			Handheld.activityIndicatorStyle = AndroidActivityIndicatorStyle.DontShow;
			Handheld.activityIndicatorStarted = false;
			Resources.loaded.Clear();
			Shader.ResetStatics();
			RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f, 1f);
			RenderSettings.fogDensity = 0.01f;
			// The seed is the same on every reset, so runs repeat; Unity seeds its generator
			// differently at each launch.
			Random.InitState(0);
		}

		/// <summary>
		/// Sends only Start and Update. FixedUpdate, LateUpdate, OnGUI and the physics callbacks
		/// that Unity runs each frame are never called here.
		/// </summary>
		public static void Step(float dt = 0.02f)
		{
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += dt;
			Time.frameCount++;
			Input.NextFrame();
			DestroyDoomed();
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in scene.ToArray())
			{
				foreach (Component c in go.components)
				{
					if (c is MonoBehaviour m && m.live)
					{
						live.Add(m);
					}
				}
			}
			foreach (MonoBehaviour m in live)
			{
				if (m.live && !m.started)
				{
					m.started = true;
					Message(m, "Start");
				}
			}
			foreach (MonoBehaviour m in live)
			{
				if (m.live)
				{
					Message(m, "Update");
				}
			}
			foreach (Invocation i in invokes.ToArray())
			{
				if (invokes.Contains(i) && (!i.owner || Time.time >= i.due - 1e-4f))
				{
					if (i.rate > 0f && i.owner)
					{
						i.due += i.rate;
					}
					else
					{
						invokes.Remove(i);
					}
					if (i.owner)
					{
						Message(i.owner, i.name);
					}
				}
			}
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!c.owner || !c.owner.gameObject.activeInHierarchy)
				{
					c.done = true;
				}
				else if (!c.done && c.Ready)
				{
					c.Next();
				}
			}
			coroutines.RemoveAll(c => c.done);
			DestroyDoomed();
		}

		public static void Run(float seconds, float dt = 0.02f)
		{
			float end = Time.time + seconds;
			float realEnd = Time.realtimeSinceStartup + seconds;
			while (Time.timeScale > 0f ? Time.time < end - dt * Time.timeScale / 2f : Time.realtimeSinceStartup < realEnd - dt / 2f)
			{
				Step(dt);
			}
		}

		// Sends Awake, OnEnable and OnDisable where the activation of a hierarchy has changed.
		internal static void Refresh(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				Refresh(c);
			}
			foreach (Transform t in go.transform.children.ToArray())
			{
				Refresh(t.gameObject);
			}
		}

		internal static void Refresh(Component c)
		{
			if (!(c is MonoBehaviour m))
			{
				return;
			}
			bool on = !m.destroyed && m.gameObject.activeInHierarchy;
			if (on && !m.awoken)
			{
				m.awoken = true;
				Message(m, "Awake");
			}
			on = on && m.enabled && m.gameObject.activeInHierarchy;
			if (on != m.live)
			{
				m.live = on;
				Message(m, on ? "OnEnable" : "OnDisable");
			}
		}

		static void DestroyDoomed()
		{
			while (doomed.Count > 0)
			{
				Object o = doomed[0];
				doomed.RemoveAt(0);
				Kill(o);
			}
		}

		static void Kill(Object o)
		{
			// A Transform handed to Destroy is skipped silently here, whereas Unity refuses it
			// with an error.
			if (o.destroyed || o is Transform)
			{
				return;
			}
			if (o is GameObject go)
			{
				go.dying = true;
				Refresh(go);
				foreach (Transform t in go.transform.children.ToArray())
				{
					Kill(t.gameObject);
				}
				foreach (Component c in go.components.ToArray())
				{
					Kill(c);
				}
				go.transform.Detach();
				go.transform.destroyed = true;
				scene.Remove(go);
			}
			else if (o is Component c)
			{
				c.gameObject.components.Remove(c);
				if (c is MonoBehaviour m)
				{
					if (m.live)
					{
						m.live = false;
						Message(m, "OnDisable");
					}
					if (m.awoken)
					{
						Message(m, "OnDestroy");
					}
				}
			}
			o.destroyed = true;
		}

		// Copies a hierarchy without sending messages; the caller activates it.
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject go = Clone(original, null, map);
			foreach (Object o in map.Values)
			{
				if (o is Component c && !(c is Transform))
				{
					c.Remap(map);
				}
			}
			return go;
		}

		static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(original.name) { layer = original.layer };
			go.SetActive(original.activeSelf);
			Transform t = go.transform, from = original.transform;
			map[original] = go;
			map[from] = t;
			t.localPosition = from.localPosition;
			t.localRotation = from.localRotation;
			t.localScale = from.localScale;
			if (parent != null)
			{
				parent.children.Add(t);
				t.up = parent;
			}
			foreach (Component c in original.components)
			{
				if (!(c is Transform))
				{
					Component k = (Component)c.Copy();
					k.gameObject = go;
					if (k is MonoBehaviour m)
					{
						m.awoken = m.started = m.live = false;
					}
					go.components.Add(k);
					map[c] = k;
				}
			}
			foreach (Transform child in from.children)
			{
				Clone(child.gameObject, t, map);
			}
			return go;
		}

		internal static bool Message(MonoBehaviour m, string name, object arg = null)
		{
			MethodInfo f = Method(m.GetType(), name);
			if (f == null)
			{
				return false;
			}
			object r = f.Invoke(m, BindingFlags.DoNotWrapExceptions, null, f.GetParameters().Length == 1 ? new[] { arg } : null, null);
			if (r is IEnumerator e)
			{
				m.StartCoroutine(e);
			}
			return true;
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo f))
			{
				for (Type t = type; f == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					f = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), x => x.Name == name && x.GetParameters().Length < 2);
				}
				methods[(type, name)] = f;
			}
			return f;
		}
	}
}
