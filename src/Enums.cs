public enum CharacterId
{
    Ball,
    Cube,
    Dragon
}

public enum ColorType
{
    ButtonBlue,
    ButtonGray
}

public enum Products
{
    RemoveAds,
    UnlockAll,
    FreeCheckpoints
}

public enum CloudSaveAutoSync
{
    Undecided,
    On,
    Off
}

public enum Difficulty
{
    None,
    Easy,
    Normal,
    Hard
}

public enum PlatformTypes
{
    Desktop,
    Android,
    iOS,
    TestIGL
}

public enum Scenes
{
    MainMenu = 0,
    Tutorial = 3,
    Game = 4,
    Editor = 5
}
