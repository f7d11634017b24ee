/*
 * Completes as soon as the alarm manager reports the airbrake alarm as active. The step changes
 * nothing itself.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Rendering.PostProcessing;

public class LevelStep_WaitAirbrakeFail : LevelStep
{

	public LevelStep_WaitAirbrakeFail(TextMessageEntity _message)
		: base(_message)
	{

	}

	public override bool isAccomplished()
	{
		return GUI_Alarm_Manager.instance.isInAlarm (GUI_Alarm_Manager.ALR_AIRBRAKE);
	}

}
