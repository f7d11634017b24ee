/// <summary>
/// Step is accomplished while the active aircraft reports anti-ice on; tutorial names and the
/// solicit pool go to the base.
/// </summary>
public class LevelStep_AntiIce_Ok : LevelStep
{
    public LevelStep_AntiIce_Ok(TextMessageEntity _message, string _tutorialControlName, string _tutorialVerb, TextMessagePool _solicitMessagesPool) : base(_message, _tutorialControlName, _tutorialVerb, _solicitMessagesPool) { }
    public override bool isAccomplished()
    {
        return Level.ActiveLevel.ActiveAircraft.AntiIceOn;
    }
}
