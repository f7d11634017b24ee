/*
 * Completes once the active aircraft's GearBrake is above zero while its Stato is ATERRA.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Rendering.PostProcessing;

public class LevelStep_UseGearBrake : LevelStep
{

	public LevelStep_UseGearBrake()
		: base(null)
	{

	}

	public LevelStep_UseGearBrake(TextMessageEntity _message, string _tutorialControlName, string _tutorialVerb, TextMessagePool _solicitMessagesPool)
		: base(_message, _tutorialControlName, _tutorialVerb, _solicitMessagesPool)
	{

	}

	public override bool isAccomplished()
	{
		// Braking in any other Stato does not count.
		return Level.ActiveLevel.ActiveAircraft.GearBrake > 0.0f && Level.ActiveLevel.ActiveAircraft.Stato == eAereoState.ATERRA;
	}

}
