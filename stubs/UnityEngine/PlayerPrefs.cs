// Stand-in for the Unity engine's PlayerPrefs (not the real engine): kept in memory.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		/// <summary>
		/// This is internal, so code in this assembly can reach the store directly; Unity exposes
		/// no such field.
		/// </summary>
		internal static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

		public static float GetFloat(string key, float defaultValue = 0f) => prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue;

		public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			prefs[key] = value;
		}

		public static void SetString(string key, string value)
		{
			prefs[key] = value;
		}

		public static bool HasKey(string key) => prefs.ContainsKey(key);

		public static void DeleteKey(string key)
		{
			prefs.Remove(key);
		}

		public static void DeleteAll()
		{
			prefs.Clear();
		}
	}
}
