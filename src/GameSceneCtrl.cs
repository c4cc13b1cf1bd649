using UnityEngine;

/// <summary>
/// Starts an arena scene as the loading scene asked: the menus (UISceneCtrl) or a fight (ScenesInit).
/// </summary>
public class GameSceneCtrl : MonoBehaviour
{
    public static SceneState sceneState = SceneState.ForUI;

    public UISceneCtrl uiSceneCtrl;
    public ScenesInit scenesInit;

    void Start()
    {
        switch (sceneState)
        {
            case SceneState.ForUI:
                uiSceneCtrl.Init();
                break;
            case SceneState.ForFighting:
                // The menu starter would open a menu once the fight's loading bar is full.
                uiSceneCtrl.enabled = false;
                scenesInit.Init();
                break;
        }
    }
}
