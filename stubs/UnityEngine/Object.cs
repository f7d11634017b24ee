// Stand-in for the Unity engine's Object (not the real engine): a destroyed object equals null; Destroy waits for the end of the frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool an = !a, bn = !b;
			return an || bn ? an && bn : (object)a == b;
		}

		public static bool operator !=(Object a, Object b) => !(a == b);

		public static void Destroy(Object obj)
		{
			if (obj && !EngineHost.doomed.Contains(obj))
			{
				EngineHost.doomed.Add(obj);
			}
		}

		public static Object Instantiate(Object original)
		{
			if (!original)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			// A component is copied alone here, with no new GameObject. Unity instead clones the
			// component's whole GameObject and returns the matching component.
			Object o = original is GameObject go ? EngineHost.Clone(go) : original.Copy();
			o.name = original.name + "(Clone)";
			if (o is GameObject made)
			{
				EngineHost.Refresh(made);
			}
			else
			{
				o.Remap(new Dictionary<Object, Object>());
			}
			return o;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (!(original is GameObject go) || !go)
			{
				// Position and rotation are dropped for a non-GameObject, unlike Unity, which
				// applies them to a component's cloned object.
				return Instantiate(original);
			}
			GameObject o = EngineHost.Clone(go);
			o.name = original.name + "(Clone)";
			o.transform.position = position;
			o.transform.rotation = rotation;
			EngineHost.Refresh(o);
			return o;
		}

		internal Object Copy()
		{
			Object o = (Object)MemberwiseClone();
			o.destroyed = false;
			return o;
		}

		// Gives the copy its own arrays and points references to the original hierarchy at their clones.
		internal void Remap(Dictionary<Object, Object> map)
		{
			for (Type t = GetType(); t != typeof(Component) && t != typeof(Object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(this);
					if (v is Object o && map.TryGetValue(o, out Object n))
					{
						f.SetValue(this, n);
					}
					else if (v is Array a)
					{
						a = (Array)a.Clone();
						if (a is Object[] e)
						{
							for (int i = 0; i < e.Length; i++)
							{
								if ((object)e[i] != null && map.TryGetValue(e[i], out n))
								{
									e[i] = n;
								}
							}
						}
						f.SetValue(this, a);
					}
				}
			}
		}
	}
}
