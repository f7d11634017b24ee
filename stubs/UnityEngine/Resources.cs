// Stand-in for the Unity engine's Resources, TextAsset and AsyncOperation (not the real engine): loads png, txt, csv, wav and prefab files from Resources/ beside the assembly.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		internal static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			if (loaded.TryGetValue(path, out Object o) && o)
			{
				return o;
			}
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (File.Exists(file + ".png"))
			{
				o = Png(File.ReadAllBytes(file + ".png"));
			}
			else if (File.Exists(file + ".txt") || File.Exists(file + ".csv"))
			{
				o = new TextAsset { text = File.ReadAllText(File.Exists(file + ".txt") ? file + ".txt" : file + ".csv") };
			}
			else if (File.Exists(file + ".wav"))
			{
				o = new AudioClip();
			}
			else if (File.Exists(file + ".prefab"))
			{
				// A template outside the scene; each line of the file that names a component type adds one.
				GameObject go = new GameObject { template = true };
				foreach (string line in File.ReadAllLines(file + ".prefab"))
				{
					Type t = Type.GetType(line.Trim());
					if (t != null && t.IsSubclassOf(typeof(Component)))
					{
						go.AddComponent(t);
					}
				}
				o = go;
			}
			else
			{
				return null;
			}
			o.name = Path.GetFileName(path);
			return loaded[path] = o;
		}

		public static T Load<T>(string path) where T : Object => Load(path) as T;

		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation();

		internal static Texture2D Png(byte[] b)
		{
			bool png = b.Length > 24 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G';
			return png ? new Texture2D(BigEndian(b, 16), BigEndian(b, 20)) : new Texture2D(8, 8);
		}

		static int BigEndian(byte[] b, int i) => b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class AsyncOperation
	{
	}
}
