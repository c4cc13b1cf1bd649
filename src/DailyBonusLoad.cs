using System.Collections.Generic;

/// <summary>
/// Loads Configure/DailyBonus: runs of daily rewards. Row: ID, then one Type|amount-or-ID cell
/// per day.
/// </summary>
public class DailyBonusLoad : InfoLoadBase
{
    public static void LoadDailyBonusInfo()
    {
        List<string[]> rows = ReadTableRows(ResourceString.DailyBonusFileName);
        GameDataSave.DailyBonusInfoIDs.Clear();
        foreach (string[] info in rows)
        {
            DailyBonusInfo bonus = new DailyBonusInfo();
            bonus.ID = int.Parse(info[0]);
            for (int i = 1; i < info.Length; i++)
            {
                string[] reward = info[i].Split(splitSub);
                bonus.rewardTypeList.Add(ParseEnum<RewardType>(reward[0]));
                bonus.rewardIDList.Add(int.Parse(reward[1]));
            }
            GameDataSave.SaveDailyBonusInfo(bonus);
            GameDataSave.DailyBonusInfoIDs.Add(bonus.ID);
        }
        GameDataSave.SaveDailyBonusSumNumber(rows.Count);
        GameDataSave.LoadDailyBonusInfoOver();
    }

    /// <summary>
    /// Keeps the current run valid: with no known run the first one starts; once every day of a
    /// run is claimed, the next run (after the last, the first again) starts at day 0, so the
    /// claimed-days count never indexes past a run's rewards.
    /// </summary>
    public static void GenerateDailyBonus()
    {
        List<int> ids = GameDataSave.DailyBonusInfoIDs;
        int index = ids.IndexOf(GameDataSave.ReadDailyBonusCurrentID());
        if (index < 0)
        {
            GameDataSave.SaveDailyBonusCurrentID(ids[0]);
            GameDataSave.SaveDailyBonusRewardDays(0);
            return;
        }
        DailyBonusInfo bonus = GameDataSave.ReadDailyBonusInfo(ids[index]);
        if (GameDataSave.ReadDailyBonusRewardDays() >= bonus.rewardTypeList.Count)
        {
            GameDataSave.SaveDailyBonusCurrentID(ids[(index + 1) % ids.Count]);
            GameDataSave.SaveDailyBonusRewardDays(0);
        }
    }
}
