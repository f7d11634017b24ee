// Stand-in for the ad-banner service (not rebuilt): it only keeps which banner shows.
public class iAD
{
	public static string shownBanner;

	public static void LoadBannerIfNeeded(string name)
	{
		shownBanner = name;
	}

	public static void HideBannerIfNeeded()
	{
		shownBanner = null;
	}
}
