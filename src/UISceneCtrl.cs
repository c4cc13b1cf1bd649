/*
 * Shows one UI screen after loading. Init fills the loading bar and starts random camera motion.
 * Update polls the loading UI until it reports done, then hides it and opens the screen named by
 * the static loadInterface.
 */
using UnityEngine;

public class UISceneCtrl : MonoBehaviour
{
    public CameraMoveRandom cameraMoveRandom;
    /// <summary>
    /// GameSystemSetting sets this to MainMenu on first start; values with no case below only hide
    /// the loading UI.
    /// </summary>
    public static UIInterface loadInterface = UIInterface.MainMenu;

    /// <summary>
    /// Once set, Update returns at once, so the hide and the screen message happen a single time.
    /// </summary>
    bool DisabledGameLoading = false;

    public void Init()
    {
        UI_Manage.GetInstance().uiGameLoading.SetProgress(1);
        cameraMoveRandom.SetCameraMoveRandom(new Vector3(0, 4, 0));

    }
    void Update()
    {
        if (DisabledGameLoading)
        {
            return;
        }
        if (UI_Manage.GetInstance().uiGameLoading.GetLoadingOver())
        {
            DisabledGameLoading = true;
            UI_Manage.GetInstance().uiGameLoading.Hide();
            switch (loadInterface)
            {
                case UIInterface.GameLevel:
                    //menu
                    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_FightingLevels_Show);

                    break;
                case UIInterface.MainMenu:
                    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_MainMenu_Show);
                    break;
                // The three weapon cases set the tab through UI_WeaponMain.ShowType before sending
                // the show message, so the screen opens on Equipment, Gems or Potion.
                case UIInterface.WeaponMain_Equipments:
                    //weapon
                    UI_WeaponMain.ShowType = ShowWeaponType.Equipment;

                    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_WeaponMain_Show);
                    break;
                case UIInterface.WeaponMain_Gems:
                    //gem
                    UI_WeaponMain.ShowType = ShowWeaponType.Gems;

                    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_WeaponMain_Show);
                    break;
                case UIInterface.WeaponMain_potion:
                    //potion
                    UI_WeaponMain.ShowType = ShowWeaponType.Potion;

                    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_WeaponMain_Show);
                    break;
                case UIInterface.Role:
                    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Role_Show);
                    break;
                case UIInterface.GiftPack:
                    UI_Manage.GetInstance().HandleMessage(UI_Manage_Message.UMM_Bundles_Show);
                    break;
            }
        }
    }
}
