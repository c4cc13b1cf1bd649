/*
 * Runs the exit confirmation dialog that the main menu opens on Escape. Show activates it, shows
 * the small full-screen ad when one is ready and picks one of two layouts. Each layout has its own
 * More Games, Close and Sure buttons, all wired to one click handler. Update keeps the layout in
 * step with whether the ad is showing and maps Escape to Close. Close plays the fade-out, whose
 * finish hides the dialog; Sure quits the application after a short delay.
 */
using UnityEngine;
using System.Collections;

public class UI_MainMenu_ExitGame : MonoBehaviour
{
    public UI_MainMenu uiMainMenu;

    public TweenAlpha tweenAlph;

    public UIButton buttonMoreGame1;
    public UIButton buttonMoreGame2;
    public UIButton buttonClose1;
    public UIButton buttonClose2;
    public UIButton buttonSure1;
    public UIButton buttonSure2;

    public GameObject ShowingSmallExit;
    public GameObject NotShowingSmallExit;

    /// <summary>
    /// Follows the active layout: ShowingSmallExit while the ad is on screen, otherwise
    /// NotShowingSmallExit.
    /// </summary>
    private enum ShowingState
    {
        ShowingSmallExit = 0,
        NotShowingSmallExit = 1,
    }
    private ShowingState currentShowingState;

    /// <summary>
    /// Tells InFinished which direction just finished, because onFinished fires for both.
    /// </summary>
    private bool isPlayingIn;
    /// <summary>
    /// While false, Update ignores Escape and also stops syncing the layout with the ad.
    /// </summary>
    private bool inputEnbale = true;

    void Start()
    {
        UIEventListener.Get(buttonMoreGame1.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonClose1.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonSure1.gameObject).onClick = ButtonOnClicked;

        UIEventListener.Get(buttonMoreGame2.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonClose2.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonSure2.gameObject).onClick = ButtonOnClicked;
        // The tween is optional; without it nothing calls InFinished.
        if (tweenAlph != null) EventDelegate.Add(tweenAlph.onFinished, InFinished);
    }

    void Update()
    {
        if (!inputEnbale)
            return;

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape behaves the same as the first Close button.
            ButtonOnClicked(buttonClose1.gameObject);
        }

        // Checked every frame, so the layout switches when the ad appears or is dismissed outside
        // this dialog.
        switch (currentShowingState)
        {
            case ShowingState.NotShowingSmallExit:
                if (AndroidUnityInteract.isFullScreenSmallShowing())
                {
                    SetCurrentState(ShowingState.ShowingSmallExit);
                }
                break;
            case ShowingState.ShowingSmallExit:
                if (!AndroidUnityInteract.isFullScreenSmallShowing())
                {
                    SetCurrentState(ShowingState.NotShowingSmallExit);
                }
                break;
        }
    }

    private void ButtonOnClicked(GameObject button)
    {
        AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);

        if (button == buttonMoreGame1.gameObject ||
            button == buttonMoreGame2.gameObject)
        {
            AndroidUnityInteract.showMoreGames();
            // More Games hides the dialog at once without the fade-out and gives input back to the
            // main menu.
            Hide();
            uiMainMenu.EnableButtons();
        }
        else if (button == buttonClose1.gameObject ||
                 button == buttonClose2.gameObject)
        {
            AndroidUnityInteract.hideFullScreenSmall();
            // The dialog's own buttons stay locked while it fades out. The main menu is unlocked
            // right away, and the reverse tween's finish then hides the dialog.
            DisableButtons();
            PlayOutAnimation();
            uiMainMenu.EnableButtons();
        }
        else if (button == buttonSure1.gameObject ||
                 button == buttonSure2.gameObject)
        {
            DisableButtons();
            StartCoroutine("ReadToQuit");
        }
    }

    IEnumerator ReadToQuit()
    {
        yield return new WaitForSeconds(.1f);
        // Application.Quit is ignored when running in the Unity editor.
        Application.Quit();
    }

    public void EnableButtons()
    {
        inputEnbale = true;

        buttonMoreGame1.isEnabled = true;
        buttonClose1.isEnabled = true;
        buttonSure1.isEnabled = true;

        buttonMoreGame2.isEnabled = true;
        buttonClose2.isEnabled = true;
        buttonSure2.isEnabled = true;
    }

    public void DisableButtons()
    {
        inputEnbale = false;

        buttonMoreGame1.isEnabled = false;
        buttonClose1.isEnabled = false;
        buttonSure1.isEnabled = false;

        buttonMoreGame2.isEnabled = false;
        buttonClose2.isEnabled = false;
        buttonSure2.isEnabled = false;
    }

    public void Show()
    {
        gameObject.SetActiveRecursively(true);
        // An ad is shown only when it is ready. The layout is set to match, and Update corrects it
        // later if the ad's state changes.
        if (AndroidUnityInteract.isFullScreenSmallReady())
        {
            AndroidUnityInteract.showFullScreenSmallExit(); 
            SetCurrentState(ShowingState.ShowingSmallExit);
        }
        else
        {
            SetCurrentState(ShowingState.NotShowingSmallExit);    
        }

        PlayInAnimation();
    }

    private void SetCurrentState(ShowingState CurrentState)
    {
        currentShowingState = CurrentState;

        switch (currentShowingState)
        {
            case ShowingState.NotShowingSmallExit:
                ShowingSmallExit.SetActiveRecursively(false);
                NotShowingSmallExit.SetActiveRecursively(true);
                break;
            case ShowingState.ShowingSmallExit:
                ShowingSmallExit.SetActiveRecursively(true);
                NotShowingSmallExit.SetActiveRecursively(false);
                break;
        }
    }

    public void PlayInAnimation()
    {
        isPlayingIn = true;
        if (tweenAlph != null)
        {
            tweenAlph.enabled = true;
            tweenAlph.PlayForward();
            tweenAlph.ResetToBeginning();
        }
    }

    public void PlayOutAnimation()
    {
        // Hides the ad first, so fading out never leaves the ad on screen.
        AndroidUnityInteract.hideFullScreenSmall();
        isPlayingIn = false;
        if (tweenAlph != null)
        {
            tweenAlph.enabled = true;
            tweenAlph.PlayReverse();
        }
    }

    public void InFinished()
    {
        // A forward finish unlocks the buttons; a reverse finish hides the whole dialog.
        if (isPlayingIn)
        {
            EnableButtons();
        }
        else
        {
            Hide();
        }
    }

    public void Hide()
    {
        AndroidUnityInteract.hideFullScreenSmall();
        gameObject.SetActiveRecursively(false);
    }
}
