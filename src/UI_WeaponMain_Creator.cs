using UnityEngine;

/// <summary>
/// Loads the UI_WeaponMain screen on first use: it reuses a child named UI_WeaponMain if one exists, else
/// creates it from the UIPrefab/UI_WeaponMain prefab, and then forwards calls to it. Until then every
/// call but Show and ShowBackground does nothing.
/// </summary>
public class UI_WeaponMain_Creator : MonoBehaviour, UIBase
{

    public UICreator creator = new UICreator();

    public void Show()
    {
        Load();
        MonoInstance<UI_WeaponMain>.instance.Show(WhichCallWeapon.MainMenu);
    }

    /// <summary>
    /// Loads the screen if it is not loaded yet.
    /// </summary>
    private void Load()
    {
        gameObject.active = true;
        creator.willDestroy = false;

        if (MonoInstance<UI_WeaponMain>.instance == null)
        {
            int ChildrenNumber = transform.childCount;
            bool hasChild = false;
            string destChildName = "UI_WeaponMain";

            for (int i = 0; i < ChildrenNumber; ++i)
            {
                if (transform.GetChild(i).name.Equals(destChildName))
                {
                    hasChild = true;

                    MonoInstance<UI_WeaponMain>.instance = transform.GetChild(i).GetComponent<UI_WeaponMain>();
                    break;
                }
            }

            if (!hasChild)
            {
                creator.createUI(transform, "UIPrefab/" + destChildName);
            }
        }
    }

    public void Hide()
    {
        if (MonoInstance<UI_WeaponMain>.instance != null)
        {
            MonoInstance<UI_WeaponMain>.instance.Hide();
        }

        if (creator.willDestroy)
        {
            creator.destroyUI();
        }
        gameObject.active = true;
    }

    public void EnableButtons()
    {
        if (MonoInstance<UI_WeaponMain>.instance != null)
        {
            MonoInstance<UI_WeaponMain>.instance.EnableButtons();
        }
    }

    public void DisableButtons()
    {
        if (MonoInstance<UI_WeaponMain>.instance != null)
        {
            MonoInstance<UI_WeaponMain>.instance.DisableButtons();
        }
    }

    public bool IsShowing()
    {
        if (MonoInstance<UI_WeaponMain>.instance != null)
        {
            return MonoInstance<UI_WeaponMain>.instance.IsShowing();
        }
        return false;
    }

    public void UpdateMoney()
    {
        if (MonoInstance<UI_WeaponMain>.instance != null)
        {
            MonoInstance<UI_WeaponMain>.instance.UpdateMoney();
        }
    }

    /// <summary>
    /// Loads the screen like Show and opens it on one item.
    /// </summary>
    public void ShowBackground(WhichCallWeapon whichCall, WeaponType weaponType, int centerID)
    {
        Load();
        MonoInstance<UI_WeaponMain>.instance.ShowBackground(whichCall, weaponType, centerID);
    }
}
