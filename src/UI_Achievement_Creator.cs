using UnityEngine;

/// <summary>
/// Loads the UI_Achievement screen on first use: it reuses a child named UI_Achievement if one exists, else
/// creates it from the UIPrefab/UI_Achievement prefab, and then forwards calls to it. Until then every
/// call but Show and CanCollectedReward does nothing.
/// </summary>
public class UI_Achievement_Creator : MonoBehaviour, UIBase
{

    public UICreator creator = new UICreator();

    public void Show()
    {
        gameObject.active = true;
        creator.willDestroy = false;

        if (MonoInstance<UI_Achievement>.instance == null)
        {
            int ChildrenNumber = transform.childCount;
            bool hasChild = false;
            string destChildName = "UI_Achievement";

            for (int i = 0; i < ChildrenNumber; ++i)
            {
                if (transform.GetChild(i).name.Equals(destChildName))
                {
                    hasChild = true;

                    MonoInstance<UI_Achievement>.instance = transform.GetChild(i).GetComponent<UI_Achievement>();
                    break;
                }
            }

            if (!hasChild)
            {
                creator.createUI(transform, "UIPrefab/" + destChildName);
            }
        }
        MonoInstance<UI_Achievement>.instance.Show();
    }

    public void Hide()
    {
        if (MonoInstance<UI_Achievement>.instance != null)
        {
            MonoInstance<UI_Achievement>.instance.Hide();
        }

        if (creator.willDestroy)
        {
            creator.destroyUI();
        }
        gameObject.active = true;
    }

    public void EnableButtons()
    {
        if (MonoInstance<UI_Achievement>.instance != null)
        {
            MonoInstance<UI_Achievement>.instance.EnableButtons();
        }
    }

    public void DisableButtons()
    {
        if (MonoInstance<UI_Achievement>.instance != null)
        {
            MonoInstance<UI_Achievement>.instance.DisableButtons();
        }
    }

    public bool IsShowing()
    {
        if (MonoInstance<UI_Achievement>.instance != null)
        {
            return MonoInstance<UI_Achievement>.instance.IsShowing();
        }
        return false;
    }

    public void UpdateMoney()
    {
        if (MonoInstance<UI_Achievement>.instance != null)
        {
            MonoInstance<UI_Achievement>.instance.UpdateMoney();
        }
    }

    public bool CanCollectedReward()
    {
        // The main menu asks before the panel was ever shown: load it, hidden, to answer.
        if (MonoInstance<UI_Achievement>.instance == null)
        {
            Show();
            Hide();
        }
        if (MonoInstance<UI_Achievement>.instance != null)
        {
            return MonoInstance<UI_Achievement>.instance.CanCollectedReward();
        }
        return false;
    }
}
