/*
 * Closes a level: Init turns off alarm music, calls FadeToMusic(1) and disables the level timer
 * before the base setup runs.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Rendering.PostProcessing;

public class LevelStep_Success : LevelStep
{

	/// <summary>
	/// There is no isAccomplished override, so completion is left to the base class.
	/// </summary>
	public LevelStep_Success(TextMessageEntity _message)
		: base(_message)
	{

	}

	public LevelStep_Success(TextMessageEntity _message, string _tutorialControlName, string _tutorialVerb, TextMessagePool _solicitMessagesPool)
		: base(_message, _tutorialControlName, _tutorialVerb, _solicitMessagesPool)
	{

	}

	public override void Init()
	{		
		GUI_Alarm_Manager.instance.alarmMusicEnabled = false;
		BackgroundMusicManager.FadeToMusic(1);
		Level.ActiveLevel.timerEnabled = false;
		base.Init();
	}

}
