/*
 * Pulses a sibling widget's color back and forth between from and to.
 */
using UnityEngine;

public class NGUILabelLamp : MonoBehaviour
{
	public Color from;

	public Color to;

	public float velocity = 1f;

	private UIWidget wid;

	private void Start()
	{
		wid = GetComponent<UIWidget>();
	}

	private void Update()
	{
		// cos² keeps the blend within 0..1, and it starts at "to" when time is 0.
		wid.color = Color.Lerp(from, to, Mathf.Cos(Time.time * velocity) * Mathf.Cos(Time.time * velocity));
	}
}
