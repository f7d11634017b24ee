/*
 * Fades the emission of one or two materials between black and their night colours over about a
 * second when the sky's night state changes.
 */
using UnityEngine;

public class Material_SelfIllimination : MonoBehaviour
{
	[Header("Primo Materiale Obligatorio")]
	public Material TargetMaterial;

	[Header("Secondo Materiale Opzionale")]
	public Material SecondMaterial;

	public Color NightColor = new Color(1f, 0.3f, 0f);

	public Color SecondNightColor = new Color(1f, 0.3f, 0f);

	private bool isNight;

	private float emission;

	private void Start()
	{
		TargetMaterial.SetColor("_EmissionColor", Color.black);
		// Starting opposite to the sky forces a first transition: a fade-in at night, black by
		// day.
		isNight = !TOD_Sky.Instance.IsNight;
		emission = 0f;
	}

	private void Update()
	{
		// isNight flips only when a fade ends, so fading continues until emission hits 0 or 1.
		if (TOD_Sky.Instance.IsNight == isNight)
		{
			return;
		}
		if (TOD_Sky.Instance.IsNight)
		{
			emission = Mathf.Clamp01(emission + Time.deltaTime);
			if (emission == 1f)
			{
				isNight = true;
			}
		}
		else
		{
			emission = Mathf.Clamp01(emission - Time.deltaTime);
			if (emission == 0f)
			{
				isNight = false;
			}
		}
		TargetMaterial.SetColor("_EmissionColor", Color.Lerp(Color.black, NightColor, emission));
		if (SecondMaterial)
		{
			SecondMaterial.SetColor("_EmissionColor", Color.Lerp(Color.black, SecondNightColor, emission));
		}
	}
}
