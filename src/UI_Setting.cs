using System.Collections;
using UnityEngine;

/// <summary>
/// Setting screen: music and sound-effect volume (0..100, saved by AudioController) and the push
/// permit (GameDataSave). It opens over the main menu or the fight's pause menu, which left their
/// buttons disabled; Back and Escape hide it and re-enable the caller named by whichCallMe.
/// </summary>
public class UI_Setting : MonoInstance<UI_Setting>, UIBase
{
    public static WhichCallSetting whichCallMe;

    public UISlider sliderMusic;
    public UISlider sliderSFX;

    public UIButton buttonPush;
    public GameObject objectPushOn;         // the check mark, shown while push is permitted

    public UIButton buttonBack;

    private bool buttonEnable = true;
    private bool hasSetScale = false;

    void Start()
    {
        UIEventListener.Get(buttonPush.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
    }

    void Update()
    {
        if (buttonEnable == false)
        {
            return;
        }

        // A moved slider is saved at once; AudioController ignores an unchanged value.
        AudioController.GetInstance().SetCurrentMusicVolume(Mathf.RoundToInt(sliderMusic.value * 100));
        AudioController.GetInstance().SetCurrentSFXVolume(Mathf.RoundToInt(sliderSFX.value * 100));

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            StartCoroutine(BackToCaller());
        }
    }

    public void Show()
    {
        if (hasSetScale == false)
        {
            transform.localScale = Vector3.one;
            hasSetScale = true;
        }
        gameObject.SetActiveRecursively(true);

        sliderMusic.value = GameDataSave.ReadIsMusicOn() / 100f;
        sliderSFX.value = GameDataSave.ReadIsSFXOn() / 100f;
        objectPushOn.SetActiveRecursively(GameDataSave.ReadPushPermit());

        EnableButtons();
    }

    private void ButtonOnClicked(GameObject button)
    {
        AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);

        if (button == buttonPush.gameObject)
        {
            GameDataSave.SavePushPermit(!GameDataSave.ReadPushPermit());
            objectPushOn.SetActiveRecursively(GameDataSave.ReadPushPermit());
        }
        else if (button == buttonBack.gameObject)
        {
            StartCoroutine(BackToCaller());
        }
    }

    /// <summary>
    /// The caller is re-enabled one frame later, so the Escape that closed this screen is not read
    /// again by the caller's own Update in the same frame.
    /// </summary>
    private IEnumerator BackToCaller()
    {
        DisableButtons();
        yield return 0;
        Hide();

        switch (whichCallMe)
        {
            case WhichCallSetting.MainMenu:
                if (MonoInstance<UI_MainMenu>.instance != null)
                {
                    MonoInstance<UI_MainMenu>.instance.EnableButtons();
                }
                break;
            case WhichCallSetting.GamePause:
                UI_FightingGamePause gamePause = FindObjectOfType(typeof(UI_FightingGamePause)) as UI_FightingGamePause;
                if (gamePause != null)
                {
                    gamePause.EnableButtons();
                }
                break;
        }
    }

    public void Hide()
    {
        gameObject.SetActiveRecursively(false);
    }

    public void EnableButtons()
    {
        buttonEnable = true;
        buttonPush.isEnabled = true;
        buttonBack.isEnabled = true;
    }

    public void DisableButtons()
    {
        buttonEnable = false;
        buttonPush.isEnabled = false;
        buttonBack.isEnabled = false;
    }

    public bool IsShowing()
    {
        return gameObject.active == true;
    }
}
