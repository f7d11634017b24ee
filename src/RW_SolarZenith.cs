/*
 * Computes the sun's zenith angle in degrees for a place and a UTC time.
 */
using System;

public static class RW_SolarZenith
{
	public static float ComputeSolarZenith(float latitude, float longitude, DateTime utc)
	{
		// The fractional year is in radians and is measured from noon. The declination then comes
		// out in radians and the equation of time in minutes.
		double year = 2.0 * Math.PI / 365.0 * (utc.DayOfYear - 1 + (utc.TimeOfDay.TotalHours - 12.0) / 24.0);
		double declination = 0.006918 - 0.399912 * Math.Cos(year) + 0.070257 * Math.Sin(year) - 0.006758 * Math.Cos(2.0 * year) + 0.000907 * Math.Sin(2.0 * year) - 0.002697 * Math.Cos(3.0 * year) + 0.00148 * Math.Sin(3.0 * year);
		double equationOfTime = 229.18 * (0.000075 + 0.001868 * Math.Cos(year) - 0.032077 * Math.Sin(year) - 0.014615 * Math.Cos(2.0 * year) - 0.040849 * Math.Sin(2.0 * year));
		// The hour angle turns time into degrees at 4 minutes per degree, with 4 minutes more per
		// degree of east longitude. At longitude 0 and 12:00 UTC, it comes to about a quarter of
		// the equation of time.
		double hourAngle = (utc.TimeOfDay.TotalMinutes + equationOfTime + 4.0 * longitude) / 4.0 - 180.0;
		double lat = latitude * Math.PI / 180.0;
		double cosZenith = Math.Sin(lat) * Math.Sin(declination) + Math.Cos(lat) * Math.Cos(declination) * Math.Cos(hourAngle * Math.PI / 180.0);
		// The cosine is clamped to [-1, 1] so that rounding cannot push Acos out of range.
		return (float)(Math.Acos(Math.Max(-1.0, Math.Min(1.0, cosZenith))) * 180.0 / Math.PI);
	}
}
