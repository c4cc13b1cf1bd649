using System.Collections.Generic;

/// <summary>
/// Loads Configure/level, one row per player level up to the top one. Row: level, levelUpExp,
/// reward types (a|b), reward amounts (a|b).
/// </summary>
public class LevelUpLoad : InfoLoadBase
{
    public static void LoadLevelInfo()
    {
        List<string[]> rows = ReadTableRows(ResourceString.LevelFileName);
        GameDataSave.LevelUpInfoIDs.Clear();
        foreach (string[] info in rows)
        {
            LevelUpInfo levelUp = new LevelUpInfo();
            int indexStr = 0;
            levelUp.level = int.Parse(info[indexStr++]);
            levelUp.levelUpExp = int.Parse(info[indexStr++]);
            levelUp.priceTypes = ParseEnumList<PriceType>(info[indexStr++]);
            levelUp.priceRewards = ParseIntList(info[indexStr++]);
            levelUp.rewardSum = levelUp.priceTypes.Count;
            GameDataSave.SaveLevelUpInfo(levelUp);
            GameDataSave.LevelUpInfoIDs.Add(levelUp.level);
        }
        GameDataSave.SaveLevelSumNumber(rows.Count);
        GameDataSave.LoadLevelUpInfoOver();
    }

    public static LevelUpInfo GetLevelUpInfo(int level)
    {
        return GameDataSave.ReadLevelUpInfo(level);
    }
}
