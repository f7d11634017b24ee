/// <summary>
/// One scripted mission step, holding an optional message, a tutorial control name and verb, a
/// prompt pool and an audio clip. Init highlights the named control through Manager when it is
/// found, and End stops that highlight. The base isAccomplished returns true, so a plain step
/// finishes on the first playing frame that Level checks it. initTime stays at float.MaxValue until
/// Level starts the step.
/// </summary>
public class LevelStep
{
	public TextMessageEntity message;
	public string tutorialControlName;
	public string tutorialVerb;
	public TextMessagePool solicitMessagesPool;
	public string audioClipName;
	public float delayFromAudioClip;
	public float initTime = float.MaxValue;
	public int levelPhaseID;

	private SingleControlManager tutorialControl;

	public LevelStep(TextMessageEntity _message = null, string _tutorialControlName = null, string _tutorialVerb = null, TextMessagePool _solicitMessagesPool = null)
	{
		message = _message;
		tutorialControlName = _tutorialControlName;
		tutorialVerb = _tutorialVerb;
		solicitMessagesPool = _solicitMessagesPool;
	}

	public virtual void Init()
	{
		if (tutorialControlName != null)
		{
			tutorialControl = Manager.instance.getControl(tutorialControlName);
			if (tutorialControl != null)
			{
				tutorialControl.Evidence(tutorialVerb);
			}
		}
	}

	public virtual bool isAccomplished()
	{
		return true;
	}

	protected virtual void StopTutorial()
	{
		if (tutorialControl != null)
		{
			tutorialControl.StopEvidence();
		}
	}

	public void End()
	{
		StopTutorial();
	}
}
