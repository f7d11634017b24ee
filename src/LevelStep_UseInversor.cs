/*
 * Asks for use of the Inversori input until speed falls below a target. Init highlights a
 * panel-specific control, and StopTutorial removes that highlight.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Rendering.PostProcessing;

public class LevelStep_UseInversor : LevelStep
{

	private float targetSpeed;

	private SingleControlManager inversoriControl;

	public LevelStep_UseInversor(TextMessageEntity _message, float _speed)
		: base(_message)
	{
		targetSpeed = _speed;
		
	}

	public override bool isAccomplished()
	{
		if (InputManager.ActiveInputManager.Inversori > 0.0f)
		{
			// Time is added each frame while the input is above zero and is never reset on
			// release, so separate uses add up.
			inversorUsedTime += Time.deltaTime;
		}
		// For example, three uses of 0.2 s give 0.6 s, which passes the 0.5 s check.
		return StateManager.ActiveStateManager.Speed < targetSpeed && inversorUsedTime > 0.5f;
	}

	float inversorUsedTime;

	public override void Init()
	{
		inversorUsedTime = 0.0f;
		int panelIndex = Level.ActiveLevel.CurrentPanelIndex;

		// Panel 3 and indexes outside 0 to 5 select no control, so on a first Init nothing is
		// highlighted.
		if (panelIndex == 0)
		{
			inversoriControl = Manager.instance.getControl("0_Throttle");
		}
		else if (panelIndex == 1)
		{
			inversoriControl = Manager.instance.getControl("1_Engine1");
		}
		else if (panelIndex == 2)
		{
			inversoriControl = Manager.instance.getControl("2_Throttle");
		}
		else if (panelIndex == 4)
		{
			inversoriControl = Manager.instance.getControl("4_Throttle");
		}
		else if (panelIndex == 5)
		{
			inversoriControl = Manager.instance.getControl("5_Throttle");
		}

		if (inversoriControl != null)
		{
			inversoriControl.Evidence("down");
		}
	}

	protected override void StopTutorial()
	{
		if (inversoriControl != null)
		{
			inversoriControl.StopEvidence();
		}
	}

}
