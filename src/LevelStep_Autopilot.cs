/// <summary>
/// Step that compares one autopilot mode's flag on the active input manager with a target state, so
/// one class covers both engaging and disengaging. Mode and target are fixed at construction; for
/// example HDG with targetState false is met once isAutoPilot_HDG_On is false. A value outside the
/// four modes yields false.
/// </summary>
public class LevelStep_Autopilot : LevelStep
{
    public enum AutoPilot
    {
        SPD,
        HDG,
        ALT,
        VS
    }

    private AutoPilot type;
    private bool targetState;

    public LevelStep_Autopilot(TextMessageEntity _message, AutoPilot _type, bool _targetState, string _tutorialControlName, string _tutorialVerb) : base(_message, _tutorialControlName, _tutorialVerb)
    {
        type = _type;
        targetState = _targetState;
    }

    public override bool isAccomplished()
    {
        if (type == AutoPilot.SPD)
        {
            return InputManager.ActiveInputManager.isAutoPilot_SPD_On == targetState;
        }
        if (type == AutoPilot.ALT)
        {
            return InputManager.ActiveInputManager.isAutoPilot_ALT_On == targetState;
        }
        if (type == AutoPilot.HDG)
        {
            return InputManager.ActiveInputManager.isAutoPilot_HDG_On == targetState;
        }
        if (type == AutoPilot.VS)
        {
            return InputManager.ActiveInputManager.isAutoPilot_VS_On == targetState;
        }

        return false;
    }

}
