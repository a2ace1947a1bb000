public class DailyChallengeData
{
    public Difficulty difficulty;
}
