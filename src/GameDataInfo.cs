using System.Collections.Generic;

/// <summary>
/// One row of Configure/prop. para1 is the potion's effect in percent.
/// </summary>
public class PotionInfo : WeaponBase
{
    public PotionType potionType;
    public int para1;
}

/// <summary>
/// One row of Configure/level: the exp needed to leave this level and the rewards for reaching
/// the next; priceTypes and priceRewards are parallel and rewardSum long.
/// </summary>
public class LevelUpInfo
{
    public int level;
    public int levelUpExp;
    public int rewardSum;
    public List<PriceType> priceTypes = new List<PriceType>();
    public List<int> priceRewards = new List<int>();
}

/// <summary>
/// One row of Configure/talent: the skill points that unlock it and up to three effect values
/// (ratios or counts, per talent).
/// </summary>
public class TalentInfo
{
    public int ID;
    public string name;
    public int needSkillsNum;
    public float para1;
    public float para2;
    public float para3;
}

/// <summary>
/// One row of Configure/dailyTask: what to do (the matching achievement counter), how often,
/// and the reward.
/// </summary>
public class DailyTaskInfo
{
    public int ID;
    public string name;
    public AchievementType taskType;
    public int count;
    public PriceType rewardType;
    public int reward;
}

public class AchievementInfo
{
    public int ID;
    public string name;
    public int frontAchi;
    public int backAchi;
    public AchievementType achievementType;
    public int activate_targe;
    public int count_1;
    public int count_2;
    public int count_3;
    public PriceType rewardType1;
    public PriceType rewardType2;
    public PriceType rewardType3;
    public int reward1;
    public int reward2;
    public int reward3;
}

/// <summary>
/// A battle level with the player's progress on it. passRewardLevelTime holds the seconds of
/// the last win of a reward level, as text.
/// </summary>
public class BattleLevelInfo : BattleLevelInfoBase
{
    public int getStars;
    public bool hasUnLock;
    public string passRewardLevelTime = string.Empty;
    public bool hasRewardEquipment;

    public long GetRewardTime()
    {
        if (string.IsNullOrEmpty(passRewardLevelTime))
        {
            return 0;
        }
        return long.Parse(passRewardLevelTime);
    }
}

/// <summary>
/// The levels of one chapter of one difficulty, in play order.
/// </summary>
public class BattleChapterInfo
{
    public int chapterID;
    public int difficultyID;
    public List<int> levelList = new List<int>();
}

public class BattleDifficultyInfo
{
    public int difficultyID;
    public List<int> chapterList = new List<int>();
}

/// <summary>
/// A bundle; the three reward lists are parallel. isCycle packs are the limited-time ones.
/// </summary>
public class GiftPackInfo
{
    public int ID;
    public bool isCycle;
    public bool hasBuyed;
    public int OldCost;
    public int NowCost;
    public List<int> rewardIDList = new List<int>();
    public List<RewardType> rewardTypeList = new List<RewardType>();
    public List<int> rewardNumberList = new List<int>();
}

/// <summary>
/// A run of daily rewards, one entry per day; rewardIDList holds the amount for Coins and
/// Diamond and the item ID for Gem and Potion.
/// </summary>
public class DailyBonusInfo
{
    public int ID;
    public List<RewardType> rewardTypeList = new List<RewardType>();
    public List<int> rewardIDList = new List<int>();
}
