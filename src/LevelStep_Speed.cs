/*
 * Completes once the active StateManager speed drops below 150. The two constructors differ only
 * in whether they pass a solicit message pool.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Rendering.PostProcessing;

public class LevelStep_Speed : LevelStep
{

	public LevelStep_Speed(TextMessageEntity _message, string _tutorialControlName, string _tutorialVerb)
		: base(_message, _tutorialControlName, _tutorialVerb, null)
	{

	}

	public LevelStep_Speed(TextMessageEntity _message, string _tutorialControlName, string _tutorialVerb, TextMessagePool _solicitMessagesPool)
		: base(_message, _tutorialControlName, _tutorialVerb, _solicitMessagesPool)
	{

	}

	public override bool isAccomplished()
	{
		// The bound is strict, so a speed of exactly 150 keeps the step open.
		return StateManager.ActiveStateManager.Speed < 150.0f;
	}
}
