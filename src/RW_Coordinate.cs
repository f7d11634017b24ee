/*
 * A latitude and longitude point.
 */
using System;
using UnityEngine;

public class RW_Coordinate
{
	public float Latitude;

	public float Longitude;

	/// <summary>
	/// Gives the flat distance in km from the aircraft to this point. Degree differences from the
	/// world origin become km at about 111.32 per degree, with longitude scaled by the cosine of
	/// the latitude. The aircraft's offset in metres is then taken away.
	/// </summary>
	public float Distance
	{
		get
		{
			RW_WorldManager world = RW_WorldManager.instance;
			Vector3 offset = Level.ActiveLevel.ActiveAircraft.transform.position;
			double east = (Longitude - world.Longitude) * 111.32 * Math.Cos(world.Latitude * Math.PI / 180.0) - offset.x / 1000f;
			double north = (Latitude - world.Latitude) * 111.32 - offset.z / 1000f;
			return (float)Math.Sqrt(east * east + north * north);
		}
	}
}
