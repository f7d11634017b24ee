/*
 * Keeps scene-wide world data: position, weathers, spawned objects, the world texture and a pixel
 * start. On Awake it publishes itself as the static instance, so the last one awake wins.
 */
using System.Collections.Generic;
using UnityEngine;

public class RW_WorldManager : MonoBehaviour
{
	public static RW_WorldManager instance;

	public float Latitude;

	public float Longitude;

	public List<RW_Weather> Weathers = new List<RW_Weather>();

	public List<GameObject> InstantiatedElements = new List<GameObject>();

	public Texture2D World;

	public int PxAbsQuadroStartX;

	public int PxAbsQuadroStartY;

	private void Awake()
	{
		instance = this;
	}
}
