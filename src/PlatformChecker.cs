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
            if(Application.platform == RuntimePlatform.Android)
                return PlatformTypes.Android;
            if(Application.platform == RuntimePlatform.IPhonePlayer)
                return PlatformTypes.iOS;
            return PlatformTypes.Desktop;
#endif
        }
    }

    public static bool ValidPlatform(PlatformTypes type)
    {
        return PlatformType == type;
    }
}
