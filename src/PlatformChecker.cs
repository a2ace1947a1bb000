using UnityEngine;

public static class PlatformChecker
{
    public static PlatformTypes PlatformType
    {
        get
        {
#if TEST_IGL
            return PlatformTypes.TestIGL;
#else
            return Application.platform == RuntimePlatform.Android ? PlatformTypes.Android : PlatformTypes.Desktop;
#endif
        }
    }

    public static bool ValidPlatform(PlatformTypes type)
    {
        return PlatformType == type;
    }
}
