// Stand-in for the Unity engine's Input and KeyCode (not the real engine): a test releases a key with ReleaseKey.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static HashSet<KeyCode> released = new HashSet<KeyCode>();
		static HashSet<KeyCode> up = new HashSet<KeyCode>();

		public static bool GetKeyUp(KeyCode key) => up.Contains(key);

		public static void ReleaseKey(KeyCode key)
		{
			released.Add(key);
		}

		internal static void NextFrame()
		{
			up = released;
			released = new HashSet<KeyCode>();
		}

		internal static void Reset()
		{
			up.Clear();
			released.Clear();
		}
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}
}
