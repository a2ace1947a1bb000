public static class Keys
{
    public const string InitialStart = "InitialStart";
}
