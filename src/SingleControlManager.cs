/*
 * Lays out a UI widget once at Start, from reference values scaled by screen height over
 * referenceHeight. Evidence and StopEvidence show or hide the evidence object and set or clear the
 * verb.
 */
using UnityEngine;

public class SingleControlManager : MonoBehaviour
{
	public float referenceHeight = 768f;
	public Vector2 referencePosition;
	public Vector2 referenceSize;
	public GameObject evidence;
	public string evidenceVerb;

	public float getScaleRatio()
	{
		// A screen 1080 high gives 1080/768 = 1.40625, so a reference size of 100×50 becomes
		// 140×70 once SetupPositionAndScale truncates it to int.
		return Screen.height / referenceHeight;
	}

	public Vector3 getTargetPos()
	{
		return new Vector3(referencePosition.x, referencePosition.y, 0f) * getScaleRatio();
	}

	public virtual Vector2 getTargetSize()
	{
		return referenceSize * getScaleRatio();
	}

	public virtual void SetupPositionAndScale()
	{
		transform.localPosition = getTargetPos();
		Vector2 size = getTargetSize();
		GetComponent<UIWidget>().SetDimensions((int)size.x, (int)size.y);
	}

	private void Start()
	{
		SetupPositionAndScale();
	}

	public void Evidence(string verb)
	{
		evidenceVerb = verb;
		evidence.SetActive(true);
	}

	public void StopEvidence()
	{
		evidenceVerb = null;
		evidence.SetActive(false);
	}
}
