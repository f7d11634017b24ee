/*
 * Spins an engine fan, showing a blurred mesh instead of the plain one while running or below
 * quality level 2, and also spins an optional rear fan.
 */
using UnityEngine;

public class EngineBlured : Engine {

	public Transform fanBlured ;
	public Transform fanRear ;

	protected override void RenderRotation (float rotation, EngineState currentState) {

		if (fanBlured != null) {
			if (currentState == EngineState.Started || QualitySet.GlobalLevel < 2) {	
				fanBlured.gameObject.SetActive(true);
				fan.gameObject.SetActive(false);
				fanBlured.transform.Rotate(axis*Time.deltaTime*rotation*60);
			} else {
				fanBlured.gameObject.SetActive(false);
				fan.gameObject.SetActive(true);
				base.RenderRotation(rotation, currentState);
			}
		}
		// The rear fan spins even when no blurred mesh is assigned.
		if (fanRear != null) fanRear.transform.Rotate(axis*Time.deltaTime*rotation*60);
	}

}
