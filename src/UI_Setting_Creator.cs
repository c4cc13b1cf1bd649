using UnityEngine;

/// <summary>
/// Loads the UI_Setting screen on first use: it reuses a child named UI_Setting if one exists, else
/// creates it from the UIPrefab/UI_Setting prefab, and then forwards calls to it. Until then every
/// call but Show does nothing.
/// </summary>
public class UI_Setting_Creator : MonoBehaviour, UIBase
{

    public UICreator creator = new UICreator();

    public void Show()
    {
        gameObject.active = true;
        creator.willDestroy = false;

        if (MonoInstance<UI_Setting>.instance == null)
        {
            int ChildrenNumber = transform.childCount;
            bool hasChild = false;
            string destChildName = "UI_Setting";

            for (int i = 0; i < ChildrenNumber; ++i)
            {
                if (transform.GetChild(i).name.Equals(destChildName))
                {
                    hasChild = true;

                    MonoInstance<UI_Setting>.instance = transform.GetChild(i).GetComponent<UI_Setting>();
                    break;
                }
            }

            if (!hasChild)
            {
                creator.createUI(transform, "UIPrefab/" + destChildName);
            }
        }
        MonoInstance<UI_Setting>.instance.Show();
    }

    public void Hide()
    {
        if (MonoInstance<UI_Setting>.instance != null)
        {
            MonoInstance<UI_Setting>.instance.Hide();
        }

        if (creator.willDestroy)
        {
            creator.destroyUI();
        }
        gameObject.active = true;
    }

    public void EnableButtons()
    {
        if (MonoInstance<UI_Setting>.instance != null)
        {
            MonoInstance<UI_Setting>.instance.EnableButtons();
        }
    }

    public void DisableButtons()
    {
        if (MonoInstance<UI_Setting>.instance != null)
        {
            MonoInstance<UI_Setting>.instance.DisableButtons();
        }
    }

    public bool IsShowing()
    {
        if (MonoInstance<UI_Setting>.instance != null)
        {
            return MonoInstance<UI_Setting>.instance.IsShowing();
        }
        return false;
    }
}
