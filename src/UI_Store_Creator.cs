/*
 * Callers reach the store screen only through this creator, and its one live copy is the static
 * MonoInstance<UI_Store>.instance that UI_Store itself shares. Show has to run first: it activates
 * this object, clears creator.willDestroy and fills instance. The other methods forward to
 * instance only once it is set.
 */
using UnityEngine;

/// <summary>
/// Loads the UI_Store screen on first use: it reuses a child named UI_Store if one exists, else
/// creates it from the UIPrefab/UI_Store prefab, and then forwards calls to it. Until then every
/// call but Show does nothing.
/// </summary>
public class UI_Store_Creator : MonoBehaviour, UIBase
{

    public UICreator creator = new UICreator();

    public void Show()
    {
        gameObject.active = true;
        // Every Show clears this flag, so a later Hide tears the screen down only if willDestroy
        // is set again in between.
        creator.willDestroy = false;

        if (MonoInstance<UI_Store>.instance == null)
        {
            int ChildrenNumber = transform.childCount;
            bool hasChild = false;
            string destChildName = "UI_Store";

            for (int i = 0; i < ChildrenNumber; ++i)
            {
                if (transform.GetChild(i).name.Equals(destChildName))
                {
                    hasChild = true;

                    // Reusing the existing child keeps a second copy of the screen from being
                    // created under this transform.
                    MonoInstance<UI_Store>.instance = transform.GetChild(i).GetComponent<UI_Store>();
                    break;
                }
            }

            if (!hasChild)
            {
                creator.createUI(transform, "UIPrefab/" + destChildName);
            }
        }
        // This call is not null-checked, so the child search or createUI must have left instance
        // set by this point.
        MonoInstance<UI_Store>.instance.Show();
    }

    public void Hide()
    {
        if (MonoInstance<UI_Store>.instance != null)
        {
            MonoInstance<UI_Store>.instance.Hide();
        }

        if (creator.willDestroy)
        {
            creator.destroyUI();
        }
        // Whether or not destroyUI ran, this creator itself ends up active.
        gameObject.active = true;
    }

    public void EnableButtons()
    {
        if (MonoInstance<UI_Store>.instance != null)
        {
            MonoInstance<UI_Store>.instance.EnableButtons();
        }
    }

    public void DisableButtons()
    {
        if (MonoInstance<UI_Store>.instance != null)
        {
            MonoInstance<UI_Store>.instance.DisableButtons();
        }
    }

    public bool IsShowing()
    {
        if (MonoInstance<UI_Store>.instance != null)
        {
            return MonoInstance<UI_Store>.instance.IsShowing();
        }
        return false;
    }

    public void UpdateMoney()
    {
        if (MonoInstance<UI_Store>.instance != null)
        {
            MonoInstance<UI_Store>.instance.UpdateMoney();
        }
    }
}
