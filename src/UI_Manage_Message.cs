/// <summary>
/// Messages that UI_Manage.HandleMessage turns into a screen's Show or Hide.
/// </summary>
public enum UI_Manage_Message
{
    UMM_MainMenu_Show,
    UMM_Achievement_Show,
    UMM_FightingLevels_Show,
    UMM_Role_Show,
    UMM_WeaponMain_Show,
    UMM_Bundles_Show,
    UMM_LimitedTimeBuy_Show,
    UMM_SevenDay_Show,
    UMM_Setting_Show,
    UMM_Store_Show,
    UMM_FightingReady_Hide,
    UMM_Fighting_Show,
    UMM_Fighting_Hide
}
