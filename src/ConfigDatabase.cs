using UnityEngine;

public class ConfigDatabase : MonoBehaviour
{
    public class TutorialConfig
    {
        public int firstTutorial = 1;
        public int lastTutorial = 3;
    }

    public static ConfigDatabase Instance;
    public TutorialConfig tutorialConfig = new TutorialConfig();

    private void Awake()
    {
        Instance = this;
    }
}
