/*
 * Holds the parameters and progress of one character build, and routes each build to the player or
 * AI PlayerGenerator by isAI. ClearPlayersAsset unloads both generators' bundles plus shared
 * CharacterElement downloads.
 */
using UnityEngine;

//主角资源管理器--非多线程
public class PlayersGeneratePara
{
    public string playerConfig;//解析控制器
    public Transform parent;
    public Vector3 initPos;
    public Vector3 initRot;
    public bool isAI;
    public animation_type animationType;
    public AnimationCtrl animationCtrl;
    public PropertiesBase PropertiesBase;
    public Player player;
    /// <summary>
    /// Both are set only when PlayerGenerator finishes the build (to 1 and true), so callers can
    /// poll them.
    /// </summary>
    public float currentProgress = 0;
    public bool isFinish = false;
}

public class LoadingAssetsMangers : MonoBehaviour
{
    public static bool isGamePlaceLoaded = false;
    public PlayerGenerator myPlayerGenerator;
    public PlayerGenerator AIPlayerGenerator;
    private float currentTime1 = 0;


    public void CreatePlayer(PlayersGeneratePara configPara)
    {
        if (!configPara.isAI)
        {
            myPlayerGenerator.GeneratePlayerIterface(configPara);
        }
        else
        {
            AIPlayerGenerator.GeneratePlayerIterface(configPara);
        }
    }


    //清除主角资源--下一关卡用
    public void ClearPlayersAsset()
    {
        myPlayerGenerator.ClearAssetBundle();
        AIPlayerGenerator.ClearAssetBundle();
        CharacterElement.ClearWWWs();
    }
}
