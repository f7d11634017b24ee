/*
 * Passes the current gate step when a collider named FuseCollider whose parent holds an Aircraft
 * enters this trigger during unpaused play, if this object is that step's target.
 */
using UnityEngine;

public class Gate : MonoBehaviour
{
	private void OnTriggerEnter(Collider other)
	{
		if (Master.GameState == eGameState.PLAYING && !Master.Paused && other.name == "FuseCollider" && other.gameObject.transform.parent && other.gameObject.transform.parent.GetComponent<Aircraft>())
		{
			LevelStep_Gate gateStep = Level.ActiveLevel.CurrentStep as LevelStep_Gate;
			if (gateStep != null && base.gameObject == gateStep.TargetGO)
			{
				gateStep.Pass();
			}
		}
	}
}
