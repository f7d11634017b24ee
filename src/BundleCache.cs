/*
 * Loads an asset from Resources at folder/name.
 */
using UnityEngine;

public static class BundleCache
{
	public static Object LoadFromResourcesOrBundle(string folder, string name, string bundle)
	{
		return Resources.Load(folder + "/" + name);
	}
}
