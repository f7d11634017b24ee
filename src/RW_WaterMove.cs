/*
 * Scrolls a shared water normal map by publishing the bump texture once and a per-frame wave
 * offset as global shader properties.
 */
using System;
using UnityEngine;

public class RW_WaterMove : MonoBehaviour
{
	public Texture WaterBumpMap;

	public Vector4 waveSpeed = new Vector4(19f, 9f, -16f, -7f);

	public float waveScale = 0.001f;

	protected float t;

	private void Awake()
	{
		Shader.SetGlobalTexture("_WaterBumpMap", WaterBumpMap);
	}

	private void Update()
	{
		t += Time.deltaTime;
		Vector4 scale = new Vector4(waveScale, waveScale, waveScale * 0.4f, waveScale * 0.45f);
		// IEEERemainder keeps each offset within -0.5 to 0.5, so precision holds as t keeps
		// growing.
		Vector4 value = new Vector4((float)Math.IEEERemainder(waveSpeed.x * scale.x * t, 1.0), (float)Math.IEEERemainder(waveSpeed.y * scale.y * t, 1.0), (float)Math.IEEERemainder(waveSpeed.z * scale.z * t, 1.0), (float)Math.IEEERemainder(waveSpeed.w * scale.w * t, 1.0));
		Shader.SetGlobalVector("_WaveOffset", value);
	}
}
