using UnityEngine;

public static class DeviceUtil
{
    public static float adjustScaleX
    {
        get { return (float)Screen.width / Screen.height / (16f / 9f); }
    }

    public static bool IsStandardScreen()
    {
        return Screen.width * 9 == Screen.height * 16;
    }
}
