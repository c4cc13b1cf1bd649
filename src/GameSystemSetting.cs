/*
 * Runs start-up setup when the scene loads. On a first install it loads every configuration table
 * and then clears the saved first-run flag. If the saved game version is not 1, it reloads the
 * tables through their version-update loaders. On the first Awake of the process it reads saved
 * data, picks a performance tier and screen size class, and generates daily tasks and bonuses.
 * PlayerGenerator reads the tier later to decide whether character materials get normal maps.
 */
using UnityEngine;

public class GameSystemSetting : MonoBehaviour
{
    public static SystemPerformance systemPerformance;
    /// <summary>
    /// Process-wide flag, separate from the persisted first-run flag; it stays false after the
    /// first Awake, so reloading a scene with this component skips the start-up block.
    /// </summary>
    public static bool IsFirstTimeStartGame = true;
    public static bool hasInitGamePerformance = false;
    public static ScreenSize screenSize = ScreenSize.SIZE_MIDDLE;

    void Awake()
    {
        if (GameDataSave.ReadIsFirstTimeStartGame())
        {
            GameDataSave.SaveGameVersion();//保存游戏版本
            WeaponLoad.LoadWeaponInfo();
            GemInfoLoad.LoadGemInfo();
            GemInfoLoad.InitGemBags();
            PotionLoad.LoadPotionInfo();
            PlayerPropertiesLoad.LoadPlayerInitInfo();
            LevelUpLoad.LoadLevelInfo();
            TalentLoad.LoadTalentInfo();
            BattleLevelLoad.LoadBattleLevelInfo();
            PlayerPropertiesLoad.LoadAIInitInfo();
            DailyTaskLoad.LoadDailyTaskInfo();
            AchievementLoad.LoadAchievementInfo();
            DailyBonusLoad.LoadDailyBonusInfo();
            GiftPackLoad.LoadGiftPackInfo();

            // Written last, so if any loader above throws, the saved flag is not cleared and the
            // first-run load is attempted again on the next Awake.
            GameDataSave.SaveIsFirstTimeStartGame(false);
        }
        // Upgrade path: uses the Version variants of the weapon, battle level and gift pack
        // loaders and updates existing weapon and player data instead of running the first-run
        // initialisers.
        if (GameDataSave.ReadGameVersion()!=1)
        {
            WeaponLoad.LoadWeaponInfoVersion();
            WeaponLoad.UpdateMyWeaponInfoVersion();
            GemInfoLoad.LoadGemInfo();
            PotionLoad.LoadPotionInfo();
            PlayerPropertiesLoad.UpdatePlayerInitInfoVersion();
            LevelUpLoad.LoadLevelInfo();
            TalentLoad.LoadTalentInfo();
            BattleLevelLoad.LoadBattleLevelVersion();
            PlayerPropertiesLoad.LoadAIInitInfo();
            DailyTaskLoad.LoadDailyTaskInfo();
            AchievementLoad.LoadAchievementInfo();
            DailyBonusLoad.LoadDailyBonusInfo();
            GiftPackLoad.LoadGiftPackVersion();
            GameDataSave.SaveGameVersion();//保存游戏版本
        }

        if (IsFirstTimeStartGame)
        {
            UISceneCtrl.loadInterface = UIInterface.MainMenu;
            GameDataSave.ReadAllDatasWhenStarts();
            // Cleared before the remaining calls, so the block is not re-entered even if one of
            // them fails.
            IsFirstTimeStartGame = false;
            InitGamePerformaceSetting();
            AnimationInfoLoad.LoadAllAnimation();
            DailyTaskLoad.GenerateDailyTask();
            DailyBonusLoad.GenerateDailyBonus();
        }
    }

    public static void InitGamePerformaceSetting()
    {
        // The guard makes the tier and screen size settle once; later calls return without
        // re-reading hardware.
        if (hasInitGamePerformance)
        {
            return;
        }
        hasInitGamePerformance = true;

        int graphicsMemorySize = SystemInfo.graphicsMemorySize;
        int systemMemorySize = SystemInfo.systemMemorySize;
        // Memory sizes are in megabytes as reported by SystemInfo, and the sum picks the tier: for
        // example 256 graphics + 512 system = 768, which is below 800, so middle.
        int totalMemorySize = graphicsMemorySize + systemMemorySize;
        systemPerformance = SystemPerformance.middle;

        if (totalMemorySize < 450)
        {
            systemPerformance = SystemPerformance.low;
        }
        else if (totalMemorySize < 550)
        {
            systemPerformance = SystemPerformance.low_middle;
        }
        else if (totalMemorySize < 800)
        {
            systemPerformance = SystemPerformance.middle;
        }
        else
        {
            systemPerformance = SystemPerformance.High;
        }

        // Either part alone can override the tier: 32 graphics + 1024 system totals 1056 (High),
        // but graphics below 50 forces low.
        if (systemMemorySize < 300 || graphicsMemorySize < 50)
        {
            systemPerformance = SystemPerformance.low;
        }

        // Classes by pixel height; 610 to 1000 inclusive falls to the else branch, so 720 gives
        // SIZE_LARGE.
        if (Screen.height < 300)
        {
            screenSize = ScreenSize.SIZE_MINI;
        }
        else if (Screen.height < 400)
        {
            screenSize = ScreenSize.SIZE_SMALL;
        }
        else if (Screen.height < 610)
        {
            screenSize = ScreenSize.SIZE_MIDDLE;
        }
        else if (Screen.height > 1000)
        {
            screenSize=ScreenSize.SIZE_VERY_LARGE;
        }
        else
        {
            screenSize = ScreenSize.SIZE_LARGE;
        }

        // low and low_middle apply identical settings; the LOD values 401 and 501 exceed 400,
        // which PlayerGenerator.LoadShader checks before loading normal maps.
        switch (systemPerformance)
        {
            case SystemPerformance.low:
                Shader.globalMaximumLOD = 200;
                Application.targetFrameRate = 30;
                MySwipeRecognizer.MinDistance = 0.02f;
                break;
            case SystemPerformance.low_middle:
                Shader.globalMaximumLOD = 200;
                Application.targetFrameRate = 30;
                MySwipeRecognizer.MinDistance = 0.02f;
                break;
            case SystemPerformance.middle:
                 Shader.globalMaximumLOD = 401;
                Application.targetFrameRate = 30;
                MySwipeRecognizer.MinDistance = 0.06f;
                break;
            case SystemPerformance.High:
                Shader.globalMaximumLOD = 501;
                Application.targetFrameRate = 45;
                MySwipeRecognizer.MinDistance = 0.1f;
                break;

        }

        Debug.Log("SystemInfo.graphicsMemorySize:" + SystemInfo.graphicsMemorySize);
        Debug.Log("SystemInfo.graphicsShaderLevel:" + SystemInfo.graphicsShaderLevel);
        Debug.Log("SystemInfo.systemMemorySize:" + SystemInfo.systemMemorySize);
    }
}
