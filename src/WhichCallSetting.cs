/// <summary>
/// Who opened the setting screen: the main menu or the fight's pause menu.
/// </summary>
public enum WhichCallSetting
{
    MainMenu,
    GamePause
}
