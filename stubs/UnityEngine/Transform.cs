// Stand-in for the Unity engine's Transform (not the real engine): a parent/child hierarchy with local position, rotation and scale.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform>();
		internal Transform up;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal Transform()
		{
		}

		public Transform parent
		{
			get
			{
				return up;
			}
			set
			{
				// Only world position and rotation survive the reparent here; Unity also adjusts
				// localScale to keep the world scale.
				Vector3 p = position;
				Quaternion r = rotation;
				up?.children.Remove(this);
				up = value;
				up?.children.Add(this);
				position = p;
				rotation = r;
				EngineHost.Refresh(gameObject);
			}
		}

		internal void Detach()
		{
			up?.children.Remove(this);
			up = null;
		}

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];

		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		public Vector3 position
		{
			get { return (object)up == null ? localPosition : up.TransformPoint(localPosition); }
			set { localPosition = (object)up == null ? value : up.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return (object)up == null ? localRotation : up.rotation * localRotation; }
			set { localRotation = (object)up == null ? value : Quaternion.Inverse(up.rotation) * value; }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 forward => rotation * Vector3.forward;

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

		public Vector3 TransformPoint(Vector3 position)
		{
			Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, position);
			return (object)up == null ? p : up.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(localRotation) * (((object)up == null ? position : up.InverseTransformPoint(position)) - localPosition);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}

		public void Rotate(Vector3 eulers)
		{
			localRotation = localRotation * Quaternion.Euler(eulers);
		}

		public void LookAt(Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation(worldPosition - position);
		}
	}
}
