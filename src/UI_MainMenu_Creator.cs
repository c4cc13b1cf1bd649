/*
 * Gets the main menu instance on first use and passes UIBase calls on to it. Show first looks for
 * an existing child named UI_MainMenu and registers its component as the MonoInstance. If no such
 * child exists, it loads the UIPrefab/UI_MainMenu prefab through the UICreator. The other methods
 * pass the call on only when an instance exists.
 */
using UnityEngine;

public class UI_MainMenu_Creator : MonoBehaviour, UIBase
{

    public UICreator creator = new UICreator();

    public void Show()
    {
        gameObject.active = true;
        // Cleared on every Show; Hide calls destroyUI only if it has been set back to true since.
        creator.willDestroy = false;

        // 如果还没有走过这里, 读取
        if (MonoInstance<UI_MainMenu>.instance == null)
        {
            int ChildrenNumber = transform.childCount;
            bool hasChild = false;
            string destChildName = "UI_MainMenu";

            for (int i = 0; i < ChildrenNumber; ++i)
            {
                // Only an exact name match counts, so a child with any other name is not found and
                // the prefab is loaded.
                if (transform.GetChild(i).name.Equals(destChildName))
                {
                    hasChild = true;

                    MonoInstance<UI_MainMenu>.instance = transform.GetChild(i).GetComponent<UI_MainMenu>();
                    break;
                }
            }

            if (!hasChild)
            {
                creator.createUI(transform, "UIPrefab/" + destChildName);
            }
        }
        MonoInstance<UI_MainMenu>.instance.Show();
    }

    public void JudgeShouldShowTutorial()													// 判断是否需要显示新手引导
    {
        if (MonoInstance<UI_MainMenu>.instance != null)
        {
            MonoInstance<UI_MainMenu>.instance.JudgeShouldShowTutorial();
        }
    }

    public void Hide()
    {
        if (MonoInstance<UI_MainMenu>.instance != null)
        {
            MonoInstance<UI_MainMenu>.instance.Hide();
        }

        if (creator.willDestroy)
        {
            creator.destroyUI();
        }
        gameObject.active = true;
    }

    public void EnableButtons()
    {
        if (MonoInstance<UI_MainMenu>.instance != null)
        {
            MonoInstance<UI_MainMenu>.instance.EnableButtons();
        }
    }

    public void DisableButtons()
    {
        if (MonoInstance<UI_MainMenu>.instance != null)
        {
            MonoInstance<UI_MainMenu>.instance.DisableButtons();
        }
    }

    public bool IsShowing()
    {
        if (MonoInstance<UI_MainMenu>.instance != null)
        {
            return MonoInstance<UI_MainMenu>.instance.IsShowing();
        }
        return false;
    }
}
