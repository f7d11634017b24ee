/*
 * Collects the points of each landing.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FastLand
{
	public RW_Weather weatherCondition;

	public bool NewRecord;

	public List<string> landLabels = new List<string>();

	public List<int> landPoints = new List<int>();

	public void AddLand(string label, int points)
	{
		landLabels.Add(label);
		landPoints.Add(points);
		int total = landPoints.Sum();
		// The running total is compared with the stored StatBestScore; when it is higher, the new
		// total is saved and NewRecord is set.
		if (total > PlayerPrefs.GetInt("StatBestScore", 0))
		{
			PlayerPrefs.SetInt("StatBestScore", total);
			NewRecord = true;
		}
	}

	/// <summary>
	/// Builds two newline-joined columns whose rows line up by landing index.
	/// </summary>
	public FastLandReportStrings getLandsPointReports()
	{
		FastLandReportStrings reports = new FastLandReportStrings();
		reports.col1 = string.Join("\n", landLabels);
		reports.col2 = string.Join("\n", landPoints);
		return reports;
	}

	public class FastLandReportStrings
	{
		public string col1;

		public string col2;
	}
}
