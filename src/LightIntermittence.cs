/*
 * Toggles the first child on and off at random intervals; every 0.5 gives a first wait of 0.5–1 s,
 * then 0.5–0.55 s.
 */
using UnityEngine;

public class LightIntermittence : MonoBehaviour
{
	private float nextTime;

	public float every = 0.5f;

	private void Start()
	{
		nextTime = Time.time + Random.Range(every, every * 2f);
	}

	private void Update()
	{
		if (Time.time > nextTime)
		{
			nextTime = Time.time + Random.Range(every, every * 1.1f);
			base.transform.GetChild(0).gameObject.SetActive(!base.transform.GetChild(0).gameObject.activeSelf);
		}
	}
}
