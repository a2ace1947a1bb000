public class DifficutlySelectGui : MenuPanel
{
    /// <summary>
    /// The difficulty comes as an int, as a Unity button passes it.
    /// </summary>
    public void ButtonDifficultyPressed(int difficulty)
    {
        DailyEventController.Instance.SelectDifficulty((Difficulty)difficulty);
        MenuSystem.guiLayer.CloseCurrent();
    }
}
