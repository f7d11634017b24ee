/*
 * Looks up airports by ident.
 */
using System.Globalization;
using UnityEngine;

public static class RW_Main
{
	public static RW_Airport getAirport(string ident)
	{
		// Each line of the airports text asset is read as ident, latitude and longitude separated
		// by commas. The numbers are parsed with invariant culture, and the first matching line
		// wins; null is returned when none matches.
		TextAsset airports = (TextAsset)Resources.Load("airports");
		foreach (string line in airports.text.Split('\n'))
		{
			string[] fields = line.Trim().Split(',');
			if (fields[0] == ident)
			{
				RW_Airport airport = new RW_Airport();
				airport.ident = ident;
				airport.Latitude = float.Parse(fields[1], CultureInfo.InvariantCulture);
				airport.Longitude = float.Parse(fields[2], CultureInfo.InvariantCulture);
				return airport;
			}
		}
		return null;
	}
}
