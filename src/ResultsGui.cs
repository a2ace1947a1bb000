public class ResultsGui
{
    public static string productPrice;
}
