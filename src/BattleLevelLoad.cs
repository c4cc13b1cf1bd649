/*
 * Reads the battle level table into BattleLevelInfo objects and rebuilds the chapter and
 * difficulty groupings from them, storing everything through GameDataSave. Both public loaders go
 * through LoadBattleLevelTable. The first-start path then makes the table's first row the current
 * difficulty, chapter and level. The version path first copies the progress fields from the stored
 * level with the same ID. The ID lists are cleared and refilled on each load, and the three
 * Load...Over calls run only after every level, chapter and difficulty has been saved.
 */
using System.Collections.Generic;

/// <summary>
/// Loads Configure/battleLevel and builds the chapters (levels of one difficulty and chapter in
/// file order) and difficulties (their chapters). Row: ID, name, difficult, chapter, levelType,
/// scene_ID, pic_ID, enemy_ID, win coins, lose coins, win exp, lose exp, revive cost (prices),
/// first-time drop Type|ID|chance, drop Type|ID|chance, additional drop Type|ID, middle reward
/// Type|ID, rewardbetweentime, frontLevel, backLevels, unlocked (0/1).
/// </summary>
public class BattleLevelLoad : InfoLoadBase
{
    /// <summary>
    /// First start: every level as the table has it, and the first level becomes the current
    /// one.
    /// </summary>
    public static void LoadBattleLevelInfo()
    {
        // The table needs at least one row: with none, levels[0] throws before anything is made
        // current.
        List<BattleLevelInfo> levels = LoadBattleLevelTable(false);
        GameDataSave.SaveCurrentBattleDifficultyID(levels[0].difficult);
        GameDataSave.SaveCurrentBattleChapterID(levels[0].chapter);
        GameDataSave.SaveCurrentBattleLevelID(levels[0].ID);
    }

    /// <summary>
    /// After a version change: levels keep their stars, unlocks and reward times.
    /// </summary>
    public static void LoadBattleLevelVersion()
    {
        LoadBattleLevelTable(true);
    }

    static List<BattleLevelInfo> LoadBattleLevelTable(bool keepProgress)
    {
        List<string[]> rows = ReadTableRows(ResourceString.BattleLevelFileName);
        List<BattleLevelInfo> levels = new List<BattleLevelInfo>();
        foreach (string[] info in rows)
        {
            BattleLevelInfo level = ParseBattleLevel(info);
            if (keepProgress)
            {
                // This reads the stored level before SaveBattleLevelInfo below overwrites it. An
                // ID new to the table gives null, so that level keeps the table's own unlock
                // column and starts without stars.
                BattleLevelInfo old = GetBattleLevelInfo(level.ID);
                if (old != null)
                {
                    level.getStars = old.getStars;
                    level.hasUnLock = old.hasUnLock;
                    level.passRewardLevelTime = old.passRewardLevelTime;
                    level.hasRewardEquipment = old.hasRewardEquipment;
                }
            }
            levels.Add(level);
        }

        Dictionary<int, BattleChapterInfo> chapters = new Dictionary<int, BattleChapterInfo>();
        Dictionary<int, BattleDifficultyInfo> difficulties = new Dictionary<int, BattleDifficultyInfo>();
        // Clearing first means a repeated load does not add IDs twice, and an ID the table no
        // longer holds is not listed.
        GameDataSave.BattleLevelInfoIDs.Clear();
        GameDataSave.BattleChapterInfoIDs.Clear();
        GameDataSave.BattleDifficultyInfoIDs.Clear();
        foreach (BattleLevelInfo level in levels)
        {
            GameDataSave.SaveBattleLevelInfo(level);
            GameDataSave.BattleLevelInfoIDs.Add(level.ID);
            // The last level read for a difficulty is the one "finish all levels" looks at.
            GameDataSave.SaveAchievementLastLevel(level.difficult, level.ID);

            // One key per difficulty and chapter pair: difficulty 2, chapter 3 gives 20003. The
            // keys stay distinct only while chapter numbers stay below 10000.
            int chapterKey = level.difficult * 10000 + level.chapter;
            if (!chapters.ContainsKey(chapterKey))
            {
                BattleChapterInfo chapter = new BattleChapterInfo();
                chapter.chapterID = level.chapter;
                chapter.difficultyID = level.difficult;
                chapters.Add(chapterKey, chapter);
                GameDataSave.BattleChapterInfoIDs.Add(chapterKey);

                // A difficulty is checked only when a new chapter appears, since its first level
                // always opens a new chapter. Each chapter number is therefore added once to its
                // difficulty, in the order the table first shows it.
                if (!difficulties.ContainsKey(level.difficult))
                {
                    BattleDifficultyInfo difficulty = new BattleDifficultyInfo();
                    difficulty.difficultyID = level.difficult;
                    difficulties.Add(level.difficult, difficulty);
                    GameDataSave.BattleDifficultyInfoIDs.Add(level.difficult);
                }
                difficulties[level.difficult].chapterList.Add(level.chapter);
            }
            // Levels are appended in file order, so a chapter's levelList follows the table even
            // when rows of different chapters interleave.
            chapters[chapterKey].levelList.Add(level.ID);
        }
        foreach (BattleChapterInfo chapter in chapters.Values)
        {
            GameDataSave.SaveBattleChapterInfo(chapter);
        }
        foreach (BattleDifficultyInfo difficulty in difficulties.Values)
        {
            GameDataSave.SaveBattleDifficultyInfo(difficulty);
        }
        GameDataSave.SaveBattleLevelSumNumber(levels.Count);
        // These run only after all the saves above, so each sees the full set of IDs.
        GameDataSave.LoadBattleLevelInfoOver();
        GameDataSave.LoadBattleChapterInfoOver();
        GameDataSave.LoadBattleDifficultyInfoOver();
        return levels;
    }

    static BattleLevelInfo ParseBattleLevel(string[] info)
    {
        BattleLevelInfo level = new BattleLevelInfo();
        // indexStr walks the columns in the order the summary lists them. A short row throws
        // IndexOutOfRangeException, and a non-numeric field makes int.Parse throw FormatException.
        int indexStr = 0;
        level.ID = int.Parse(info[indexStr++]);
        level.name = info[indexStr++];
        level.difficult = int.Parse(info[indexStr++]);
        level.chapter = int.Parse(info[indexStr++]);
        level.levelType = ParseEnum<BattleLevelType>(info[indexStr++]);
        level.scene_ID = int.Parse(info[indexStr++]);
        level.pic_ID = int.Parse(info[indexStr++]);
        level.enemy_ID = int.Parse(info[indexStr++]);
        // Each of these five columns fills a type and an amount together through the two ref
        // fields.
        ParsePrice(info[indexStr++], ref level.rewardCoinType, ref level.rewardCoins);
        ParsePrice(info[indexStr++], ref level.rewardCoinTypeLose, ref level.rewardCoinsLose);
        ParsePrice(info[indexStr++], ref level.rewardExpType, ref level.rewardExp);
        ParsePrice(info[indexStr++], ref level.rewardExpTypeLose, ref level.rewardExpLose);
        ParsePrice(info[indexStr++], ref level.reviceCostType, ref level.reviceCost);
        // Drop columns are split on splitSub into type, ID and chance. The additional-drop and
        // middle-reward columns below read only type and ID.
        string[] drop = info[indexStr++].Split(splitSub);
        level.dropItemsType_FirstTime = ParseEnum<RewardType>(drop[0]);
        level.dropItemsID_FirstTime = int.Parse(drop[1]);
        level.dropChance_FirstTime = int.Parse(drop[2]);
        drop = info[indexStr++].Split(splitSub);
        level.dropItemsType = ParseEnum<RewardType>(drop[0]);
        level.dropItemsID = int.Parse(drop[1]);
        level.dropChance = int.Parse(drop[2]);
        drop = info[indexStr++].Split(splitSub);
        level.dropItemsType_Additional = ParseEnum<RewardType>(drop[0]);
        level.dropItemsID_Additional = int.Parse(drop[1]);
        drop = info[indexStr++].Split(splitSub);
        level.rewardItemsType = ParseEnum<RewardType>(drop[0]);
        level.rewardItemsID = int.Parse(drop[1]);
        level.rewardbetweentime = int.Parse(info[indexStr++]);
        level.frontLevel = int.Parse(info[indexStr++]);
        level.backLevels = int.Parse(info[indexStr++]);
        // Any value above 0 counts as unlocked; 0 or a negative value leaves the level locked.
        level.hasUnLock = int.Parse(info[indexStr++]) > 0;
        return level;
    }

    /// <summary>
    /// Null for an ID the table does not hold.
    /// </summary>
    public static BattleLevelInfo GetBattleLevelInfo(int ID)
    {
        // Only KeyNotFoundException becomes null; any other exception from the read passes to the
        // caller.
        try
        {
            return GameDataSave.ReadBattleLevelInfo(ID);
        }
        catch (KeyNotFoundException)
        {
            return null;
        }
    }

    public static void SetBattleLevelInfo(BattleLevelInfo battleLevelInfo)
    {
        GameDataSave.SaveBattleLevelInfo(battleLevelInfo);
    }

    public static BattleChapterInfo GetChapterInfo(int difficult, int chapter)
    {
        return GameDataSave.ReadBattleChapterInfo(difficult, chapter);
    }
}
