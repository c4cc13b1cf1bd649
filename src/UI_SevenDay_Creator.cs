using UnityEngine;

/// <summary>
/// Loads the UI_SevenDay screen on first use: it reuses a child named UI_SevenDay if one exists, else
/// creates it from the UIPrefab/UI_SevenDay prefab, and then forwards calls to it. Until then every
/// call but Show does nothing.
/// </summary>
public class UI_SevenDay_Creator : MonoBehaviour, UIBase
{

    public UICreator creator = new UICreator();

    public void Show()
    {
        gameObject.active = true;
        creator.willDestroy = false;

        if (MonoInstance<UI_SevenDay>.instance == null)
        {
            int ChildrenNumber = transform.childCount;
            bool hasChild = false;
            string destChildName = "UI_SevenDay";

            for (int i = 0; i < ChildrenNumber; ++i)
            {
                if (transform.GetChild(i).name.Equals(destChildName))
                {
                    hasChild = true;

                    MonoInstance<UI_SevenDay>.instance = transform.GetChild(i).GetComponent<UI_SevenDay>();
                    break;
                }
            }

            if (!hasChild)
            {
                creator.createUI(transform, "UIPrefab/" + destChildName);
            }
        }
        MonoInstance<UI_SevenDay>.instance.Show();
    }

    public void Hide()
    {
        if (MonoInstance<UI_SevenDay>.instance != null)
        {
            MonoInstance<UI_SevenDay>.instance.Hide();
        }

        if (creator.willDestroy)
        {
            creator.destroyUI();
        }
        gameObject.active = true;
    }

    public void EnableButtons()
    {
        if (MonoInstance<UI_SevenDay>.instance != null)
        {
            MonoInstance<UI_SevenDay>.instance.EnableButtons();
        }
    }

    public void DisableButtons()
    {
        if (MonoInstance<UI_SevenDay>.instance != null)
        {
            MonoInstance<UI_SevenDay>.instance.DisableButtons();
        }
    }

    public bool IsShowing()
    {
        if (MonoInstance<UI_SevenDay>.instance != null)
        {
            return MonoInstance<UI_SevenDay>.instance.IsShowing();
        }
        return false;
    }
}
