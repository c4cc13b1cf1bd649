/*
 * Reads the gift-pack table into GameDataSave, one GiftPackInfo per row, and records the pack IDs
 * and their count. Both entry points share one parse; the version path calls InitGiftPackInfo
 * first and carries hasBuyed over for IDs that were listed before the reload.
 */
using System.Collections.Generic;

/// <summary>
/// Loads Configure/GiftPack, the bundles. Row: ID, isCycle (0/1), OldCost, NowCost, then one
/// Type|ID|number cell per item.
/// </summary>
public class GiftPackLoad : InfoLoadBase
{
    public static void LoadGiftPackInfo()
    {
        LoadGiftPackTable(false);
    }

    /// <summary>
    /// After a version change: bought packs stay bought.
    /// </summary>
    public static void LoadGiftPackVersion()
    {
        GameDataSave.InitGiftPackInfo();
        LoadGiftPackTable(true);
    }

    static void LoadGiftPackTable(bool keepBought)
    {
        List<string[]> rows = ReadTableRows(ResourceString.GiftPackFileName);
        // Copied before the Clear below, as it is the only record of which packs existed before
        // this load.
        List<int> oldIDs = new List<int>(GameDataSave.GiftPackInfoIDs);
        GameDataSave.GiftPackInfoIDs.Clear();
        foreach (string[] info in rows)
        {
            GiftPackInfo pack = new GiftPackInfo();
            int indexStr = 0;
            pack.ID = int.Parse(info[indexStr++]);
            pack.isCycle = int.Parse(info[indexStr++]) > 0;
            pack.OldCost = int.Parse(info[indexStr++]);
            pack.NowCost = int.Parse(info[indexStr++]);
            // Every cell after NowCost is one item split on '|' into type, ID and number; a cell
            // with fewer than three parts throws.
            while (indexStr < info.Length)
            {
                string[] reward = info[indexStr++].Split(splitSub);
                pack.rewardTypeList.Add(ParseEnum<RewardType>(reward[0]));
                pack.rewardIDList.Add(int.Parse(reward[1]));
                pack.rewardNumberList.Add(int.Parse(reward[2]));
            }
            if (keepBought && oldIDs.Contains(pack.ID))
            {
                // Read before SaveGiftPackInfo below overwrites the stored pack with the new row.
                pack.hasBuyed = GameDataSave.ReadGiftPackInfo(pack.ID).hasBuyed;
            }
            GameDataSave.SaveGiftPackInfo(pack);
            GameDataSave.GiftPackInfoIDs.Add(pack.ID);
        }
        // Counts only the rows ReadTableRows kept, those with three or more cells.
        GameDataSave.SaveGiftPackSumNumber(rows.Count);
        GameDataSave.LoadGiftPackInfoOver();
    }
}
