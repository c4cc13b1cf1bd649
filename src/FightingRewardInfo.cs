/*
 * Plain data record for the outcome of one fight, filled elsewhere and read by the lose-screen
 * panels. UI_FightingLoseMasterCtrl uses LevelUp, isRewardLevel and hasTrophy to pick which panels
 * appear. GetTrophy reads the drop fields, GetReward reads the reward fields, and the level-up
 * panel reads CurrentLevel and the levelUpAdd amounts.
 */
using System.Collections.Generic;
using UnityEngine;

public class FightingRewardInfo {
    public bool playerWined = true;
    
    public bool hasSaveReward = false;
    public bool hasTrophy = false;
    public RewardType dropItemsType;
    public int dropItemsID;
    
    public bool isRewardLevel = false;
    public RewardType rewardItemsType;
    /// <summary>
    /// Used as an id, not a count: GetReward indexes name lookups and sprite-name arrays with it.
    /// </summary>
    public int rewardItems;

    public int currentExp;
    public int NextExp = 1;
    public int LevelUp = 0;
    public int CurrentLevel = 1;
    
    public int CoinsBase = 0;
    public int CoinsAdd = 0;
    public int ExpBase = 0;
    public int ExpAdd = 0;
    
    public int levelUpAddCoin; // 升级加上的coin量
    public int levelUpAddDiamond; // 升级加上的diamond量
    public int levelUpAddSkills; // 升级加上的skills量
    
    public PriceType priceType = PriceType.Gold; // buy that need
	
    public int getStars;
    
    public List<BattleLevelInfo> battleLevelInfo = new List<BattleLevelInfo>();

    public bool shouldSaveDiffUnlock = false;
    
    public int currentBlood;
    
    public int maxBlood;
    
    public bool shouldAddAchievementRewardLevel = false;// 完成章节的成就奖励 新关卡出现
    public bool shouldAddAchievementThreeStars = false;// 某个任务达到 3 颗星
    public bool shouldAddDifficultyThreeStars = false;// 某个 难度的全部关卡达到 3颗星
    public int difficulty;// 任务难度
    
    public int addStars;
}
