using UnityEngine;

public class Gate : MonoBehaviour
{
	private void OnTriggerEnter(Collider other)
	{
		// Only a collider named "FuseCollider" whose parent carries an Aircraft counts, so other
		// aircraft parts never trigger the gate.
		if (Master.GameState == eGameState.PLAYING && !Master.Paused && other.name == "FuseCollider" && (bool)other.gameObject.transform.parent && (bool)other.gameObject.transform.parent.GetComponent<Aircraft>())
		{
			LevelStep_Gate levelStep_Gate = Level.ActiveLevel.CurrentStep as LevelStep_Gate;
			// Passing a gate other than the current step's target does nothing.
			if (levelStep_Gate != null && base.gameObject == levelStep_Gate.TargetGO)
			{
				levelStep_Gate.Pass();
			}
		}
	}
}
