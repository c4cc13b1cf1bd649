/*
 * Builds the UI_FightingLevels screen on demand and passes calls through to it. Show is the only
 * method that fills the static MonoInstance<UI_FightingLevels>.instance, and every other method
 * reads that field, so the screen exists only after a first Show. Hide then hides the screen and,
 * when the UICreator's willDestroy flag was set after that Show, has the creator destroy it.
 */
using UnityEngine;

/// <summary>
/// Loads the UI_FightingLevels screen on first use: it reuses a child named UI_FightingLevels if one exists, else
/// creates it from the UIPrefab/UI_FightingLevels prefab, and then forwards calls to it. Until then every
/// call but Show does nothing.
/// </summary>
public class UI_FightingLevels_Creator : MonoBehaviour, UIBase
{

    public UICreator creator = new UICreator();

    public void Show()
    {
        gameObject.active = true;
        // Clearing the flag here cancels any pending destroy, so the next Hide keeps the screen
        // unless willDestroy is set true again in between.
        creator.willDestroy = false;

        if (MonoInstance<UI_FightingLevels>.instance == null)
        {
            int ChildrenNumber = transform.childCount;
            bool hasChild = false;
            string destChildName = "UI_FightingLevels";

            // The first child whose name matches exactly is used; a child named "UI_FightingLevels
            // (1)" does not match.
            for (int i = 0; i < ChildrenNumber; ++i)
            {
                if (transform.GetChild(i).name.Equals(destChildName))
                {
                    hasChild = true;

                    // The matched child needs a UI_FightingLevels component, because the Show call
                    // below does not check the instance for null.
                    MonoInstance<UI_FightingLevels>.instance = transform.GetChild(i).GetComponent<UI_FightingLevels>();
                    break;
                }
            }

            if (!hasChild)
            {
                creator.createUI(transform, "UIPrefab/" + destChildName);
            }
        }
        MonoInstance<UI_FightingLevels>.instance.Show();
    }

    public void Hide()
    {
        if (MonoInstance<UI_FightingLevels>.instance != null)
        {
            MonoInstance<UI_FightingLevels>.instance.Hide();
        }

        if (creator.willDestroy)
        {
            creator.destroyUI();
        }
        gameObject.active = true;
    }

    public void EnableButtons()
    {
        if (MonoInstance<UI_FightingLevels>.instance != null)
        {
            MonoInstance<UI_FightingLevels>.instance.EnableButtons();
        }
    }

    public void DisableButtons()
    {
        if (MonoInstance<UI_FightingLevels>.instance != null)
        {
            MonoInstance<UI_FightingLevels>.instance.DisableButtons();
        }
    }

    public bool IsShowing()
    {
        if (MonoInstance<UI_FightingLevels>.instance != null)
        {
            return MonoInstance<UI_FightingLevels>.instance.IsShowing();
        }
        return false;
    }

    public void UpdateMoney()
    {
        if (MonoInstance<UI_FightingLevels>.instance != null)
        {
            MonoInstance<UI_FightingLevels>.instance.UpdateMoney();
        }
    }
}
