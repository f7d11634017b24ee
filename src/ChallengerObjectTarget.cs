/*
 * Exposes the most recently started target object through a static instance, cleared on destroy
 * only if it still points here.
 */
using UnityEngine;
public class ChallengerObjectTarget : MonoBehaviour
{
	public static ChallengerObjectTarget instance;
	private void Start()
	{
		ChallengerObjectTarget.instance = this;
	}
	private void OnDestroy()
	{
		if (ChallengerObjectTarget.instance == this)
		{
			ChallengerObjectTarget.instance = null;
		}
	}
}
