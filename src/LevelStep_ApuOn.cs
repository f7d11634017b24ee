/// <summary>
/// Step accomplished whenever the active input manager reports the APU on; its three constructors
/// let callers omit the solicit pool or the tutorial hints, each forwarding to the matching base
/// constructor.
/// </summary>
public class LevelStep_ApuOn : LevelStep
{
    public LevelStep_ApuOn(TextMessageEntity _message, string _tutorialControlName, string _tutorialVerb, TextMessagePool _solicitMessagesPool) : base(_message, _tutorialControlName, _tutorialVerb, _solicitMessagesPool) { }
    public LevelStep_ApuOn(TextMessageEntity _message, string _tutorialControlName, string _tutorialVerb) : base(_message, _tutorialControlName, _tutorialVerb) { }
    public LevelStep_ApuOn(TextMessageEntity _message) : base(_message) { }
    public override bool isAccomplished()
    {
        return InputManager.ActiveInputManager.isApuOn;
    }
}
