/// <summary>
/// Full-screen colour effects of UI_ScreenEffect. Black_background is the black background that
/// UI_ScreenEffect shows and hides under the name Black_AnimationAppearAndDisappear.
/// </summary>
public enum ScreenColorEffect
{
    Black_AnimationAppearAndDisappear,
    Black_AppearQuickDisappSlow,
    Red_Deep,
    Red_Shallow,
    Black_background = Black_AnimationAppearAndDisappear
}
