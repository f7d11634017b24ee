/*
 * Lines the terrain parts up along x and initialises and loads one of them per frame, reporting
 * progress to the loading view that Start opens. Start fills Noise before the loading coroutine
 * begins, so Noise is full before any part is initialised.
 */
using System.Collections;
using UnityEngine;

public class RW_TerrainManagerPolar : MonoBehaviour
{
	// One tile spans 16 pixels of the 16384-pixel Mercator world: 39 km at the equator.
	public float LongitudeWidth = 39135.76f;

	public float LatitudeHeight = 39135.76f;

	public int pxoffsetx;

	public int pxoffsety;

	public int PxStartX;

	public int PxStartY;

	public RW_TerrainPartPolar[] Parts;

	public IUpdateProgress Progress;

	public float[] Noise = new float[65 * 65];

	private void Start()
	{
		MenuMaster.instance.LoadViewImmediate("LoadingTerrain");
		// The cast throws if the view that is current right after this load does not implement
		// IUpdateProgress.
		Progress = (IUpdateProgress)MenuMaster.instance.currentView;
		for (int i = 0; i < Noise.Length; i++)
		{
			Noise[i] = Random.value;
		}
		StartCoroutine(LoadParts());
	}

	private IEnumerator LoadParts()
	{
		for (int i = 0; i < Parts.Length; i++)
		{
			Parts[i].xx = i;
			// Part i sits at x = i × LongitudeWidth, so part 2 lands at 78271.52.
			Parts[i].transform.localPosition = new Vector3(i * LongitudeWidth, 0f, 0f);
			Parts[i].Init(this);
			Parts[i].InitTerrain();
			Parts[i].LoadTerrain(Parts[i].xx, Parts[i].yy);
			// The 1f makes this a float division: with 4 parts the reports are 0.25, 0.5, 0.75 and
			// 1.
			Progress.UpdateProgress((i + 1f) / Parts.Length);
			yield return null;
		}
		Progress.Completed();
	}
}
