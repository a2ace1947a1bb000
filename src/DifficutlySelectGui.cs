public class DifficutlySelectGui : MenuPanel
{
    // The difficulty comes as an int, as a Unity button passes it.
    public void ButtonDifficultyPressed(int difficulty)
    {
        DailyEventController.Instance.SelectDifficulty((Difficulty)difficulty);
        MenuSystem.guiLayer.CloseCurrent();
    }
}
