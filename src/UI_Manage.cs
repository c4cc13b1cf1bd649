using UnityEngine;

/// <summary>
/// Holds the shared widgets and one creator per screen, and opens screens by message. It lives
/// across scene loads; the loading scene's later copies remove themselves. The creator fields must
/// be set, since BillingManager refreshes money on the screens that show it all at once.
/// </summary>
public class UI_Manage : MonoBehaviour
{
    public UI_Background uiBackgroud;
    public UI_CoinAndDiamond uiCoinAndDiamond;
    public UI_WordsHints uiWordsHints;
    public UI_WindowConfirmation uiWindowConfirm;
    public UI_ScreenEffect uiScreenEffect;
    public UI_TutorialNormal uiTutorialNormal;
    public UI_GameLoading uiGameLoading;

    public UI_MainMenu_Creator uiMainMenuCreator;
    public UI_Achievement_Creator uiAchievementCreator;
    public UI_Fighting_Creator uiFightingCreator;
    public UI_FightingLevels_Creator uiFightingLevelsCreator;
    public UI_FightingReady_Creator uiFightingReadyCreator;
    public UI_SevenDayAndLimitedBuy_Creator uiLimitedTimeBuyCreator;
    public UI_Role_Creator uiRoleCreator;
    public UI_SevenDayAndLimitedBuy_Creator uiSevenDayAndBuyCreator;
    public UI_SevenDay_Creator uiSevenDayCreator;
    public UI_Store_Creator uiStoreCreator;
    public UI_WeaponMain_Creator uiWeaponMainCreator;
    public UI_Setting_Creator uiSettingCreator;

    private static UI_Manage instance;

    public static UI_Manage GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(this);
    }

    void OnDestroy()
    {
        if (this == instance) instance = null;
    }

    /// <summary>
    /// The win and lose screens are plain components of the fight's UI, inactive until shown,
    /// so they are looked up under UI_Manage including inactive objects.
    /// </summary>
    public T FindScreen<T>() where T : Component
    {
        T[] screens = GetComponentsInChildren<T>(true);
        return screens.Length > 0 ? screens[0] : null;
    }

    public void HandleMessage(UI_Manage_Message message)
    {
        switch (message)
        {
            case UI_Manage_Message.UMM_MainMenu_Show:
                uiMainMenuCreator.Show();
                break;
            case UI_Manage_Message.UMM_Achievement_Show:
                uiAchievementCreator.Show();
                break;
            case UI_Manage_Message.UMM_FightingLevels_Show:
                uiFightingLevelsCreator.Show();
                break;
            case UI_Manage_Message.UMM_Role_Show:
                uiRoleCreator.Show();
                break;
            case UI_Manage_Message.UMM_WeaponMain_Show:
                uiWeaponMainCreator.Show();
                break;
            case UI_Manage_Message.UMM_Bundles_Show:
                uiSevenDayAndBuyCreator.Show();
                break;
            case UI_Manage_Message.UMM_LimitedTimeBuy_Show:
                uiLimitedTimeBuyCreator.Show();
                break;
            case UI_Manage_Message.UMM_SevenDay_Show:
                uiSevenDayCreator.Show();
                break;
            case UI_Manage_Message.UMM_Setting_Show:
                uiSettingCreator.Show();
                break;
            case UI_Manage_Message.UMM_Store_Show:
                uiStoreCreator.Show();
                break;
            case UI_Manage_Message.UMM_FightingReady_Hide:
                uiFightingReadyCreator.Hide();
                break;
            case UI_Manage_Message.UMM_Fighting_Show:
                uiFightingCreator.Show();
                break;
            case UI_Manage_Message.UMM_Fighting_Hide:
                uiFightingCreator.Hide();
                break;
        }
    }
}
