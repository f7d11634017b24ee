/*
 * Global quality level, cloud resource path and memory flag.
 */
using UnityEngine;

public static class QualitySet
{
	public static int GlobalLevel = (int)QualityLevel.Good;

	public static string cloudResource = "rworld/cloud";

	public static bool forceMemoryRelease;
}
