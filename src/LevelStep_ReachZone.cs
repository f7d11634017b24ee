/*
 * Completes once the aircraft is nearly stopped inside a stop zone whose tag matches the zone
 * given at construction.
 */
using System;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Rendering.PostProcessing;

public class LevelStep_ReachZone : LevelStep
{
	private string targetZone;

	public LevelStep_ReachZone(TextMessageEntity _message, string _targetZone, string _tutorialControlName, string _tutorialVerb, TextMessagePool _solicitMessagesPool)
		: base(_message, _tutorialControlName, _tutorialVerb, _solicitMessagesPool)
	{
		targetZone = _targetZone;
		
	}

	public override bool isAccomplished()
	{	
		// A speed of 0.1 or more keeps the step open, even inside the matching zone.
		return StateManager.ActiveStateManager.Speed < 0.1f && StopZoneDetector.aircraftIsInside && (StopZoneDetector.currentZoneTag.Equals(targetZone));
	}

}
