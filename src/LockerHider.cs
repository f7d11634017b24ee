/*
 * Every frame, this eases a locker and a button toward shown or hidden positions according to
 * isHide. The motion is shaped through an animation curve, and a collider stays enabled only while
 * shown.
 */
using UnityEngine;

public class LockerHider : MonoBehaviour
{
	public Transform locker;
	public Transform button;
	public Collider disabledCollider;
	float lastHeight = -1;
	public float height = 0.5f;

	float currentPos = 0;
	
	public AnimationCurve curve;
	
	public bool isHide = true;
	
	// Update is called once per frame
	void Update ()
	{
		float endValue = isHide ? 1 : 0;
		float animationSpeed = isHide ? 12 : 12;
		
		if(disabledCollider != null && isHide == disabledCollider.enabled)
		{
			disabledCollider.enabled = !isHide;
		}
		
		// The update also reruns when height changes, so the locker's resting position follows it.
		if(currentPos != endValue || lastHeight != height)
		{
			// Lerp with a frame-scaled factor approaches endValue gradually, and the snap below
			// ends movement within 0.001.
			currentPos = Mathf.Lerp(currentPos, endValue, Time.deltaTime*animationSpeed);
			if(Mathf.Abs(currentPos - endValue) < 0.001f)
			{
				currentPos = endValue;
			}
			
			float scale = curve.Evaluate(currentPos);
			button.transform.localPosition = Vector3.right * Screen.width * scale;
			locker.transform.localPosition = new Vector3(0, height+3*scale, 4+40*scale);
			lastHeight = height;
		}
	}
}
