using UnityEngine;

/// <summary>
/// Screen size against the design size (1280x720), for GUITextures laid out in design pixels.
/// </summary>
public static class GlobalDefine
{
    public const float DesignWidth = 1280f;
    public const float DesignHeight = 720f;

    public static Vector2 screenScale = Vector2.one;

    public static void init()
    {
        screenScale = new Vector2(Screen.width / DesignWidth, Screen.height / DesignHeight);
    }
}
