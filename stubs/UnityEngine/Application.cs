// Stand-in for the Unity engine's Application and Handheld (not the real engine): they record what was asked.
namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName;
		public static string lastOpenedURL;
		public static bool quitRequested;

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
		}

		public static void OpenURL(string url)
		{
			lastOpenedURL = url;
		}

		public static void Quit()
		{
			quitRequested = true;
		}
	}

	public static class Handheld
	{
		public static AndroidActivityIndicatorStyle activityIndicatorStyle = AndroidActivityIndicatorStyle.DontShow;
		public static bool activityIndicatorStarted;

		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style)
		{
			activityIndicatorStyle = style;
		}

		public static void StartActivityIndicator()
		{
			activityIndicatorStarted = true;
		}
	}

	/// <summary>
	/// Only two values are declared here; Unity also has the inversed large, small and inversed
	/// small styles.
	/// </summary>
	public enum AndroidActivityIndicatorStyle
	{
		DontShow = -1,
		Large = 0
	}
}
