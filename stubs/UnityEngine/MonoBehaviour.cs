// Stand-in for the Unity engine's MonoBehaviour, Coroutine and WaitForSeconds (not the real engine): coroutines and Invoke run on EngineHost frames.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;
		internal bool live;

		public Coroutine StartCoroutine(IEnumerator routine) => Begin(routine, null);

		public Coroutine StartCoroutine(string methodName) => Begin((IEnumerator)EngineHost.Method(GetType(), methodName).Invoke(this, null), methodName);

		Coroutine Begin(IEnumerator routine, string name)
		{
			if (!gameObject.activeInHierarchy)
			{
				// Logged as a plain message here; Unity reports this as an error.
				Debug.Log("Coroutine couldn't be started because the game object '" + gameObject.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = this, name = name, routine = routine };
			EngineHost.coroutines.Add(c);
			c.Next();
			return c;
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in EngineHost.coroutines)
			{
				if (c.owner == this && c.name == methodName)
				{
					c.done = true;
				}
			}
		}

		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0f);

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			EngineHost.invokes.Add(new Invocation { owner = this, name = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			EngineHost.invokes.RemoveAll(i => i.owner == this && i.name == methodName);
		}
	}

	class Invocation
	{
		internal MonoBehaviour owner;
		internal string name;
		internal float due;
		internal float rate;
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator routine;
		internal object wait;
		internal float until;
		internal int frame;
		internal bool done;

		internal bool Ready => frame < Time.frameCount && Time.time >= until - 1e-4f && !(wait is Coroutine c && !c.done) && (!(wait is WWW w) || w.Wait());

		internal void Next()
		{
			frame = Time.frameCount;
			done = true;
			if (routine.MoveNext())
			{
				done = false;
				object y = routine.Current;
				until = y is WaitForSeconds w ? Time.time + w.seconds : 0f;
				// Every other yielded value just resumes on a later Step; Unity, for example,
				// holds a WaitForEndOfFrame until the end of the current frame.
				wait = y is IEnumerator e ? owner.StartCoroutine(e) : y;
			}
		}
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
