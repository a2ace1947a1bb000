public class TutorialData
{
    public string levelResource;
    public int sectionNumber;
}
