using UnityEngine;

/// <summary>
/// Screen shape against the design screen (16:9). adjustScaleX is how much wider (above 1) or
/// narrower the screen is than that shape; the screen adaptors stretch the UI root by it.
/// </summary>
public static class DeviceUtil
{
    public const float StandardAspect = 16f / 9f;

    public static float adjustScaleX = 1f;

    /// <summary>
    /// True when the screen has the design shape; otherwise adjustScaleX is set for it.
    /// </summary>
    public static bool IsStandardScreen()
    {
        adjustScaleX = ((float)Screen.width / Screen.height) / StandardAspect;
        return Mathf.Abs(adjustScaleX - 1f) < 0.01f;
    }

    /// <summary>
    /// Moves a position laid out for the design screen to the same place on this screen's width.
    /// </summary>
    public static Vector3 ResetPos(Vector3 pos)
    {
        if (!IsStandardScreen())
        {
            pos.x *= adjustScaleX;
        }
        return pos;
    }
}
