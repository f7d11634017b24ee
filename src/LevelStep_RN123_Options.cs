/*
 * Checks one of three nose or Pedana conditions on the active aircraft, chosen by the ControlType
 * given at construction. Init caches the aircraft as an Aircraft_RN123, so isAccomplished should
 * only run after Init.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.Rendering.PostProcessing;

public class LevelStep_RN123_Options : LevelStep
{

	private ControlType controllo;
	private Aircraft_RN123 aircraft;

	public LevelStep_RN123_Options(TextMessageEntity _message, ControlType _controllo, string _tutorialControlName, string _tutorialVerb)
		: base(_message ,_tutorialControlName , _tutorialVerb, null)
	{
		controllo = _controllo;
	}

	public  LevelStep_RN123_Options(TextMessageEntity _message, ControlType _controllo)
		: base(_message)
	{
		controllo = _controllo;
	}

	public override void Init()
	{
		aircraft = Level.ActiveLevel.ActiveAircraft as Aircraft_RN123;
		base.Init();
	}

	public override bool isAccomplished()
	{
		if (controllo == ControlType.MUSO_APERTO)
		{			
			// Once the matching option input is on, the "4_Nose" highlight stops, but the step
			// still waits until NoseIsOpened reports true.
			if (InputManager.ActiveInputManager.isAircraftOptionAOn)
			{
				Manager.instance.getControl("4_Nose").StopEvidence();
			}
			return aircraft.NoseIsOpened();
		}
		else if (controllo == ControlType.PEDANA_APERTA)
		{
			if (InputManager.ActiveInputManager.isAircraftOptionBOn)
			{
				Manager.instance.getControl("4_Pedana").StopEvidence();
			}			
			return aircraft.PedanaIsOpened();
		}

		else if (controllo == ControlType.TUTTO_CHIUSO)
		{
			// TUTTO_CHIUSO needs both the nose and the Pedana closed in the same check.
			return aircraft.NoseIsClosed() && aircraft.PedanaIsClosed();
		}

		// Any other value keeps the step open.
		return false;
	}

	public enum ControlType { MUSO_APERTO , PEDANA_APERTA, TUTTO_CHIUSO}

}
