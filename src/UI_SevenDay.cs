/// <summary>
/// The daily-bonus screen over the main menu. It holds the bonus calendar (BonusList); Close fades
/// it out, hides it and gives the main menu, left disabled underneath, its buttons back.
/// </summary>
public class UI_SevenDay : MonoInstance<UI_SevenDay>, UIBase
{
    public UI_SevenDayAndLimitedBuy_BonusList uiBonusList;
    public TweenAlpha tweenAlpha;

    public enum SevenDayButtons
    {
        Close
    }

    private bool enableFinishFunc = true;

    void Start()
    {
        EventDelegate.Add(tweenAlpha.onFinished, InFinsihed);
    }

    public void Show()
    {
        gameObject.SetActiveRecursively(true);
        uiBonusList.Show(this);

        DisableButtons();
        enableFinishFunc = true;
        tweenAlpha.enabled = true;
        tweenAlpha.PlayForward();
        tweenAlpha.ResetToBeginning();
    }

    public void Hide()
    {
        gameObject.SetActiveRecursively(false);
    }

    public void ButtonOnclicked(SevenDayButtons whichButton)
    {
        AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
        switch (whichButton)
        {
            case SevenDayButtons.Close:
                DisableButtons();
                enableFinishFunc = false;
                tweenAlpha.enabled = true;
                tweenAlpha.PlayReverse();
                break;
        }
    }

    /// <summary>
    /// End of the fade: after fading in the calendar takes clicks; after fading out the screen hides
    /// and the main menu is enabled again.
    /// </summary>
    public void InFinsihed()
    {
        if (enableFinishFunc)
        {
            EnableButtons();
        }
        else
        {
            Hide();
            UI_Manage.GetInstance().uiMainMenuCreator.EnableButtons();
        }
    }

    public void EnableButtons()
    {
        uiBonusList.EnableButtons();
        uiBonusList.buttonClose.isEnabled = true;
    }

    public void DisableButtons()
    {
        uiBonusList.DisableButtons();
        uiBonusList.buttonClose.isEnabled = false;
    }

    public bool IsShowing()
    {
        return gameObject.active == true;
    }
}
