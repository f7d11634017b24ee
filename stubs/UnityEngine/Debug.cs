// Stand-in for the Unity engine's Debug (not the real engine): Log writes a line; nothing is drawn.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}

		public static void DrawLine(Vector3 start, Vector3 end)
		{
		}
	}
}
