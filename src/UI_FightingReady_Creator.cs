/*
 * Builds the UI_FightingReady screen on demand and passes calls through to it.
 * MonoInstance<UI_FightingReady>.instance is static, so every creator of this type shares one
 * screen. Show fills that field, either by adopting a matching child or by handing the prefab path
 * to the UICreator, and every other method reads it. Hide can also let the creator destroy the
 * screen when a destroy has been requested.
 */
using UnityEngine;

/// <summary>
/// Loads the UI_FightingReady screen on first use: it reuses a child named UI_FightingReady if one exists, else
/// creates it from the UIPrefab/UI_FightingReady prefab, and then forwards calls to it. Until then every
/// call but Show does nothing.
/// </summary>
public class UI_FightingReady_Creator : MonoBehaviour, UIBase
{

    public UICreator creator = new UICreator();

    public void Show()
    {
        gameObject.active = true;
        // Show always clears willDestroy, so a destroy requested before this call does not run on
        // the next Hide unless it is requested again.
        creator.willDestroy = false;

        if (MonoInstance<UI_FightingReady>.instance == null)
        {
            int ChildrenNumber = transform.childCount;
            bool hasChild = false;
            string destChildName = "UI_FightingReady";

            for (int i = 0; i < ChildrenNumber; ++i)
            {
                if (transform.GetChild(i).name.Equals(destChildName))
                {
                    hasChild = true;

                    MonoInstance<UI_FightingReady>.instance = transform.GetChild(i).GetComponent<UI_FightingReady>();
                    break;
                }
            }

            if (!hasChild)
            {
                // Show on the next line does no null check, so it relies on the instance being set
                // by this point.
                creator.createUI(transform, "UIPrefab/" + destChildName);
            }
        }
        MonoInstance<UI_FightingReady>.instance.Show();
    }

    public void Hide()
    {
        if (MonoInstance<UI_FightingReady>.instance != null)
        {
            MonoInstance<UI_FightingReady>.instance.Hide();
        }

        if (creator.willDestroy)
        {
            creator.destroyUI();
        }
        // Only the screen is hidden; the creator's own object is left active.
        gameObject.active = true;
    }

    public void EnableButtons()
    {
        if (MonoInstance<UI_FightingReady>.instance != null)
        {
            MonoInstance<UI_FightingReady>.instance.EnableButtons();
        }
    }

    public void DisableButtons()
    {
        if (MonoInstance<UI_FightingReady>.instance != null)
        {
            MonoInstance<UI_FightingReady>.instance.DisableButtons();
        }
    }

    public bool IsShowing()
    {
        if (MonoInstance<UI_FightingReady>.instance != null)
        {
            return MonoInstance<UI_FightingReady>.instance.IsShowing();
        }
        // Reports false rather than failing while no screen has been loaded.
        return false;
    }

    public void UpdateMoney()
    {
        if (MonoInstance<UI_FightingReady>.instance != null)
        {
            MonoInstance<UI_FightingReady>.instance.UpdateMoney();
        }
    }

    public void UpdatePotions()
    {
        if (MonoInstance<UI_FightingReady>.instance != null)
        {
            MonoInstance<UI_FightingReady>.instance.UpdatePotions();
        }
    }
}
