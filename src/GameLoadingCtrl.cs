/*
 * Drives the loading screen. On start it frees unused assets, shows the loading UI and begins an
 * asynchronous scene load chosen by the static loadingWhichScene, which must be set before this
 * scene starts. The LoadScene coroutine creates the load, and Update turns its progress into the
 * bar value each frame. For the UI target, the bar first creeps to 0.6 while waiting for the
 * player to be generated, then runs from 0.6 to 1 with the load. For a battle it rises toward 0.3.
 */
using UnityEngine;
using System.Collections;
using System;

public class GameLoadingCtrl : MonoBehaviour
{
    public static LoadGameScene loadingWhichScene;

    private AsyncOperation async;

    private float MinLoadingSpeed = 0.2f;
    private float loadingPlayerSpeed = 0.2f;

    public static float LoadingCurrentTime = 0;
    //current first part from 0~0.3
    public static float LoadPlayingMaxProgress = 0.3f;
    public static float LoadUIGenneratePlayerProgress = 0.6f;

    void Start()
    {
        //防止游戏内存不足
        Resources.UnloadUnusedAssets();
        GC.Collect();
        UI_Manage.GetInstance().uiGameLoading.Show(GameLoadingType.LoadingScene, null);


        switch (loadingWhichScene)
        {
            case LoadGameScene.Loading_UI:
                if (!GameDataSave.ReadFlurryFirstLoadingStart())
                {
                    GameDataSave.SaveFlurryFirstLoadingStart(true);
                    AndroidUnityInteract.FlurryTouched(AndroidUnityInteract.FlurryType.FirstStart, 1);
                }

                AudioController.GetInstance().PlaySound(AudioName.Music_background_menu);
                break;
            case LoadGameScene.Loading_Playing:
                //go to play the battle;
                break;
            default:
                break;
        }
        StartCoroutine(LoadScene());
    }

    void Update()
    {
        switch (loadingWhichScene)
        {
            case LoadGameScene.Loading_UI:
                if (async != null)
                {
                    UI_Manage.GetInstance().uiGameLoading.SetProgress(Mathf.SmoothStep(LoadUIGenneratePlayerProgress, 1, async.progress));
                }
                break;
            case LoadGameScene.Loading_Playing:
                if (async != null)
                {
                    // Interpolates from the bar's reachProgress toward 0.3. The interpolation
                    // factor is the larger of the load progress and the bar's current maximum plus
                    // 0.2 per second of frame time, so the bar keeps moving even when the load
                    // reports little progress.
                    UI_Manage.GetInstance().uiGameLoading.SetProgress(Mathf.SmoothStep(UI_Manage.GetInstance().uiGameLoading.reachProgress, LoadPlayingMaxProgress, Mathf.Max(async.progress, MinLoadingSpeed * Time.deltaTime + UI_Manage.GetInstance().uiGameLoading.GetCurrentMaxProgress())));
                }
                break;
            default:
                break;
        }
    }
    IEnumerator LoadScene()
    {
        LoadingCurrentTime = Time.realtimeSinceStartup;
        switch (loadingWhichScene)
        {
            case LoadGameScene.Loading_UI:
                //对于UI进度第一部分到0.6，第二部分从0.6到1
                while (!(UIGenneratePlayer.HasGenneratePlayer))
                {
                    UI_Manage.GetInstance().uiGameLoading.SetProgress(Mathf.Min(LoadUIGenneratePlayerProgress, loadingPlayerSpeed * Time.deltaTime + UI_Manage.GetInstance().uiGameLoading.GetCurrentMaxProgress()));
                    yield return 0;
                }
                GameSceneCtrl.sceneState = SceneState.ForUI;

                async = Application.LoadLevelAsync(ResourceString.ScenesName[2]);
                break;
            case LoadGameScene.Loading_Playing:
                GameSceneCtrl.sceneState = SceneState.ForFighting;
                // Saved scene IDs start at 1, so ID 1 loads ScenesName[0].
                async = Application.LoadLevelAsync(ResourceString.ScenesName[GameDataSave.ReadSceneID() - 1]);
                break;
        }

        yield return async;

    }

}
