using UnityEngine;

/// <summary>
/// Loads the UI_SevenDayAndLimitedBuy screen on first use: it reuses a child named UI_SevenDayAndLimitedBuy if one exists, else
/// creates it from the UIPrefab/UI_SevenDayAndLimitedBuy prefab, and then forwards calls to it. Until then every
/// call but Show does nothing.
/// Both the bundles and the limited-time offer open this panel.
/// </summary>
public class UI_SevenDayAndLimitedBuy_Creator : MonoBehaviour, UIBase
{

    public UICreator creator = new UICreator();

    public void Show()
    {
        gameObject.active = true;
        creator.willDestroy = false;

        if (MonoInstance<UI_SevenDayAndLimitedBuy>.instance == null)
        {
            int ChildrenNumber = transform.childCount;
            bool hasChild = false;
            string destChildName = "UI_SevenDayAndLimitedBuy";

            for (int i = 0; i < ChildrenNumber; ++i)
            {
                if (transform.GetChild(i).name.Equals(destChildName))
                {
                    hasChild = true;

                    MonoInstance<UI_SevenDayAndLimitedBuy>.instance = transform.GetChild(i).GetComponent<UI_SevenDayAndLimitedBuy>();
                    break;
                }
            }

            if (!hasChild)
            {
                creator.createUI(transform, "UIPrefab/" + destChildName);
            }
        }
        MonoInstance<UI_SevenDayAndLimitedBuy>.instance.Show();
    }

    public void Hide()
    {
        if (MonoInstance<UI_SevenDayAndLimitedBuy>.instance != null)
        {
            MonoInstance<UI_SevenDayAndLimitedBuy>.instance.Hide();
        }

        if (creator.willDestroy)
        {
            creator.destroyUI();
        }
        gameObject.active = true;
    }

    public void EnableButtons()
    {
        if (MonoInstance<UI_SevenDayAndLimitedBuy>.instance != null)
        {
            MonoInstance<UI_SevenDayAndLimitedBuy>.instance.EnableButtons();
        }
    }

    public void DisableButtons()
    {
        if (MonoInstance<UI_SevenDayAndLimitedBuy>.instance != null)
        {
            MonoInstance<UI_SevenDayAndLimitedBuy>.instance.DisableButtons();
        }
    }

    public bool IsShowing()
    {
        if (MonoInstance<UI_SevenDayAndLimitedBuy>.instance != null)
        {
            return MonoInstance<UI_SevenDayAndLimitedBuy>.instance.IsShowing();
        }
        return false;
    }

    public void UpdateMoney()
    {
        if (MonoInstance<UI_SevenDayAndLimitedBuy>.instance != null)
        {
            MonoInstance<UI_SevenDayAndLimitedBuy>.instance.UpdateMoney();
        }
    }
}
