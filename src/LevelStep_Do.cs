/// <summary>
/// Step that invokes a supplied parameterless callback when initialised, carrying no message.
/// </summary>
public class LevelStep_Do : LevelStep
{
    private StepAction action;
    public LevelStep_Do(StepAction _action) : base(null)
    {
        action = _action;
    }
    public override void Init()
    {
        action();
    }
    public delegate void StepAction();
}
