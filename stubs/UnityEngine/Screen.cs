// Stand-in for the Unity engine's Screen (not the real engine): a fixed size that tests may change; sleepTimeout is only kept.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout = -2;
	}
}
