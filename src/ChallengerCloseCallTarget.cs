/*
 * Publishes the most recently started close-call target through a static instance; the instance is
 * cleared on destroy only if it still points here.
 */
using UnityEngine;
public class ChallengerCloseCallTarget : MonoBehaviour
{
	public static ChallengerCloseCallTarget instance;
	private void Awake()
	{
		Debug.Log("Awaking");
	}
	private void Start()
	{
		ChallengerCloseCallTarget.instance = this;
	}
	private void OnDestroy()
	{
		Debug.Log("Destroing");
		if (ChallengerCloseCallTarget.instance == this)
		{
			ChallengerCloseCallTarget.instance = null;
		}
	}
}
