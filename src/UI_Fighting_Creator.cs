/*
 * Builds the UI_Fighting screen on demand and passes the fight's UI calls through to it: blood,
 * money and shield values, hints, combo, touch prompts, tutorial state and the button controllers.
 * Show either adopts a child with the exact name or has the UICreator build one from the prefab
 * path. Either way it fills the static MonoInstance<UI_Fighting>.instance that every other method
 * reads. Until then, setters are dropped, the getters return null and IsShowing returns false.
 * Hide may also let the creator destroy the screen.
 */
using UnityEngine;

/// <summary>
/// Loads the UI_Fighting screen on first use: it reuses a child named UI_Fighting if one exists, else
/// creates it from the UIPrefab/UI_Fighting prefab, and then forwards calls to it. Until then every
/// call but Show does nothing.
/// </summary>
public class UI_Fighting_Creator : MonoBehaviour, UIBase
{

    public UICreator creator = new UICreator();

    public void Show()
    {
        gameObject.active = true;
        // Clearing willDestroy means a destroy requested before this Show is skipped by the next
        // Hide.
        creator.willDestroy = false;

        if (MonoInstance<UI_Fighting>.instance == null)
        {
            int ChildrenNumber = transform.childCount;
            bool hasChild = false;
            string destChildName = "UI_Fighting";

            for (int i = 0; i < ChildrenNumber; ++i)
            {
                // The match is exact and case-sensitive; if two children match, the first one in
                // sibling order is used.
                if (transform.GetChild(i).name.Equals(destChildName))
                {
                    hasChild = true;

                    // If the child lacks a UI_Fighting component, the instance stays null and the
                    // Show call below fails, since it has no null check.
                    MonoInstance<UI_Fighting>.instance = transform.GetChild(i).GetComponent<UI_Fighting>();
                    break;
                }
            }

            if (!hasChild)
            {
                // The path is the UIPrefab/ prefix plus the screen name, giving
                // "UIPrefab/UI_Fighting".
                creator.createUI(transform, "UIPrefab/" + destChildName);
            }
        }
        MonoInstance<UI_Fighting>.instance.Show();
    }

    public void Hide()
    {
        if (MonoInstance<UI_Fighting>.instance != null)
        {
            MonoInstance<UI_Fighting>.instance.Hide();
        }

        if (creator.willDestroy)
        {
            // Runs only when willDestroy was set true after the latest Show.
            creator.destroyUI();
        }
        // The creator object stays active; only the screen itself is hidden.
        gameObject.active = true;
    }

    public void EnableButtons()
    {
        if (MonoInstance<UI_Fighting>.instance != null)
        {
            MonoInstance<UI_Fighting>.instance.EnableButtons();
        }
    }

    public void DisableButtons()
    {
        if (MonoInstance<UI_Fighting>.instance != null)
        {
            MonoInstance<UI_Fighting>.instance.DisableButtons();
        }
    }

    public bool IsShowing()
    {
        if (MonoInstance<UI_Fighting>.instance != null)
        {
            return MonoInstance<UI_Fighting>.instance.IsShowing();
        }
        return false;
    }

    public void UpdateMoney()
    {
        if (MonoInstance<UI_Fighting>.instance != null)
        {
            MonoInstance<UI_Fighting>.instance.UpdateMoney();
        }
    }

    public void UpdateBlood()
    {
        if (MonoInstance<UI_Fighting>.instance != null)
        {
            MonoInstance<UI_Fighting>.instance.UpdateBlood();
        }
    }

    public void UpdateShieldNumber()
    {
        if (MonoInstance<UI_Fighting>.instance != null)
        {
            MonoInstance<UI_Fighting>.instance.UpdateShieldNumber();
        }
    }

    /// <summary>
    /// Calls made before the first Show are lost, not queued, so hints sent then never appear.
    /// </summary>
    public void ShowHints(HintsType hintsType)
    {
        if (MonoInstance<UI_Fighting>.instance != null)
        {
            MonoInstance<UI_Fighting>.instance.ShowHints(hintsType);
        }
    }

    public void SetHintsActive(HintsType hintsType, bool active)
    {
        if (MonoInstance<UI_Fighting>.instance != null)
        {
            MonoInstance<UI_Fighting>.instance.SetHintsActive(hintsType, active);
        }
    }

    public void ShowUILabel(HintsType hintsType, int number)
    {
        if (MonoInstance<UI_Fighting>.instance != null)
        {
            MonoInstance<UI_Fighting>.instance.ShowUILabel(hintsType, number);
        }
    }

    /// <summary>
    /// The combo count is forwarded as given, including zero or negative values.
    /// </summary>
    public void ShowCombo(int combo)
    {
        if (MonoInstance<UI_Fighting>.instance != null)
        {
            MonoInstance<UI_Fighting>.instance.ShowCombo(combo);
        }
    }

    public void ShowCurrentWindow(UIPlayingCurrentWindow window)
    {
        if (MonoInstance<UI_Fighting>.instance != null)
        {
            MonoInstance<UI_Fighting>.instance.ShowCurrentWindow(window);
        }
    }

    public void SetCurrentTouchFightingEnable(ShowFightingTuCi showTuCi)
    {
        if (MonoInstance<UI_Fighting>.instance != null)
        {
            MonoInstance<UI_Fighting>.instance.SetCurrentTouchFightingEnable(showTuCi);
        }
    }

    /// <summary>
    /// This overload also passes the swipe direction; the caller's arguments decide at compile time
    /// which overload runs.
    /// </summary>
    public void SetCurrentTouchFightingEnable(ShowFightingTuCi showTuCi, FingerGestures.SwipeDirection dir)
    {
        if (MonoInstance<UI_Fighting>.instance != null)
        {
            MonoInstance<UI_Fighting>.instance.SetCurrentTouchFightingEnable(showTuCi, dir);
        }
    }

    public void SetCurrentTouchFightingPos(Transform pos)
    {
        if (MonoInstance<UI_Fighting>.instance != null)
        {
            MonoInstance<UI_Fighting>.instance.SetCurrentTouchFightingPos(pos);
        }
    }

    /// <summary>
    /// Returns null until the screen is loaded, so callers must check the result before using the
    /// controller.
    /// </summary>
    public UI_FightingButtonMustKillCtr GetMustKillCtrl()
    {
        if (MonoInstance<UI_Fighting>.instance != null)
        {
            return MonoInstance<UI_Fighting>.instance.GetMustKillCtrl();
        }
        return null;
    }

    /// <summary>
    /// Returns null under the same conditions as GetMustKillCtrl.
    /// </summary>
    public UIButtonAvoidCtrl GetAvoidCtrl()
    {
        if (MonoInstance<UI_Fighting>.instance != null)
        {
            return MonoInstance<UI_Fighting>.instance.GetAvoidCtrl();
        }
        return null;
    }

    public void ResetAvoidNumber()
    {
        if (MonoInstance<UI_Fighting>.instance != null)
        {
            MonoInstance<UI_Fighting>.instance.ResetAvoidNumber();
        }
    }

    public void SetDefendButtonBackground(bool isNormal)
    {
        if (MonoInstance<UI_Fighting>.instance != null)
        {
            MonoInstance<UI_Fighting>.instance.SetDefendButtonBackground(isNormal);
        }
    }

    /// <summary>
    /// subBlood and durationTime are passed through unchanged, with no range check here.
    /// </summary>
    public void SetAIBleedOn(int subBlood, float durationTime)
    {
        if (MonoInstance<UI_Fighting>.instance != null)
        {
            MonoInstance<UI_Fighting>.instance.SetAIBleedOn(subBlood, durationTime);
        }
    }

    public void SetCurrentEnableButtonTutorial(CenterOnButton button)
    {
        if (MonoInstance<UI_Fighting>.instance != null)
        {
            MonoInstance<UI_Fighting>.instance.SetCurrentEnableButtonTutorial(button);
        }
    }

    /// <summary>
    /// A tutorial state set before the first Show is dropped, so it must be set again once the
    /// screen exists.
    /// </summary>
    public void SetFightingTutorialState(FightingTutorialState state)
    {
        if (MonoInstance<UI_Fighting>.instance != null)
        {
            MonoInstance<UI_Fighting>.instance.SetFightingTutorialState(state);
        }
    }
}
