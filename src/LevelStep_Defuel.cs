/// <summary>
/// Step that completes once the chosen tank's fuel ratio drops below targetLevel; its fuel-panel
/// tutorial verb depends on the side, any non-Left tank getting the right verb. When the input
/// manager first shows that side defueling, the tutorial stops, and a flag keeps StopTutorial from
/// running again.
/// </summary>
public class LevelStep_Defuel : LevelStep
{
    private FuelManager.TankPosition tankPosition;
    private float targetLevel;
    private bool tutorialStopped;

    public LevelStep_Defuel(TextMessageEntity _message, FuelManager.TankPosition _tankPosition, float level) : base(_message)
    {
        tankPosition = _tankPosition;
        targetLevel = level;
        tutorialControlName = "4_FuelPanel";
        tutorialVerb = tankPosition == FuelManager.TankPosition.Left ? "click_defuelLeft" : "click_defuelRight";
    }

    public override bool isAccomplished()
    {
        if (!tutorialStopped && (tankPosition == FuelManager.TankPosition.Left && InputManager.ActiveInputManager.isDefuelingLeft
            || tankPosition == FuelManager.TankPosition.Right && InputManager.ActiveInputManager.isDefuelingRight))
        {
            StopTutorial();
            tutorialStopped = true;
        }

        return Level.ActiveLevel.ActiveAircraft.fuelManager.getTankRatio(tankPosition) < targetLevel;
    }
}
