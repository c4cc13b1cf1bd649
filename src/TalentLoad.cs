/*
 * Builds the saved talent slots from the talent table and reads them back for a fighter.
 * LoadTalentInfo parses each row, saves it, and moves every talent's owned flag and points from
 * its old slot to its new row position by matching IDs. GetOwnedTalent and AddPlayerTalent then
 * use the static GameDataSave arrays, TalentIDs and TalentOwned, which each Read call refills.
 * Their answers depend on the sum number and IDs that LoadTalentInfo saved, so it has to run
 * first.
 */
using System.Collections.Generic;

/// <summary>
/// Loads Configure/talent (3001..3018) and applies owned talents to a fighter. Row: ID, name,
/// needSkillsNum (points that unlock it), para1, para2, para3 (its effect values).
/// </summary>
public class TalentLoad : InfoLoadBase
{
    /// <summary>
    /// Lays the talents out in table order; a talent keeps the owned flag and points it had, so
    /// a reload after a version change loses nothing.
    /// </summary>
    public static void LoadTalentInfo()
    {
        List<string[]> rows = ReadTableRows(ResourceString.TalentFileName);
        GameDataSave.ReadTalentIDs();
        GameDataSave.ReadTalentOwned();
        GameDataSave.ReadTalentCurrentSkillsNum();
        // Maps each talent ID to the slot it held in the saved arrays. IDs of zero or below mark
        // empty slots and are skipped, and a repeated ID keeps only its first slot. Example: saved
        // IDs {3001, 3005, 0} give {3001: 0, 3005: 1}.
        Dictionary<int, int> oldIndex = new Dictionary<int, int>();
        for (int i = 0; i < GameDataSave.TalentIDs.Length; i++)
        {
            if (GameDataSave.TalentIDs[i] > 0 && !oldIndex.ContainsKey(GameDataSave.TalentIDs[i]))
            {
                oldIndex.Add(GameDataSave.TalentIDs[i], i);
            }
        }
        // The new arrays start all false and zero, so a talent that is new to the table starts
        // unowned with no points.
        bool[] owned = new bool[GameDataSave.TalentOwned.Length];
        int[] skillsNum = new int[GameDataSave.TalentCurrentSkillsNum.Length];

        // Rebuilt in row order, so row i's ID sits at index i for the copy into TalentIDs below.
        GameDataSave.TalentInfoIDs.Clear();
        for (int i = 0; i < rows.Count; i++)
        {
            string[] info = rows[i];
            TalentInfo talent = new TalentInfo();
            int indexStr = 0;
            talent.ID = int.Parse(info[indexStr++]);
            talent.name = info[indexStr++];
            talent.needSkillsNum = int.Parse(info[indexStr++]);
            talent.para1 = ParseFloat(info[indexStr++]);
            talent.para2 = ParseFloat(info[indexStr++]);
            talent.para3 = ParseFloat(info[indexStr++]);
            GameDataSave.SaveTalentInfo(talent);
            GameDataSave.TalentInfoIDs.Add(talent.ID);

            // Example: 3005 was in slot 1 and is now row 3, so owned[3] takes TalentOwned[1]. A
            // talent that is no longer in the table has no row, so its flag and points are
            // dropped.
            int old;
            if (oldIndex.TryGetValue(talent.ID, out old))
            {
                owned[i] = GameDataSave.TalentOwned[old];
                skillsNum[i] = GameDataSave.TalentCurrentSkillsNum[old];
            }
        }
        // Slots past the last row get ID 0, along with the false and zero values of the new
        // arrays.
        for (int i = 0; i < GameDataSave.TalentIDs.Length; i++)
        {
            GameDataSave.TalentIDs[i] = i < rows.Count ? GameDataSave.TalentInfoIDs[i] : 0;
            GameDataSave.TalentOwned[i] = owned[i];
            GameDataSave.TalentCurrentSkillsNum[i] = skillsNum[i];
        }
        // The sum number bounds GetOwnedTalent's scan. LoadTalentInfoOver runs only after every
        // array has been saved.
        GameDataSave.SaveTalentSumNumber(rows.Count);
        GameDataSave.SaveTalentIDs();
        GameDataSave.SaveTalentOwned();
        GameDataSave.SaveTalentCurrentSkillsNum();
        GameDataSave.LoadTalentInfoOver();
    }

    /// <summary>
    /// True when the player owns the talent; talent is then its table row.
    /// </summary>
    public static bool GetOwnedTalent(int ID, out TalentInfo talent)
    {
        talent = null;
        // Only the first number slots are searched. The first slot whose ID matches decides the
        // result: when that slot is not owned, the method returns false and talent stays null.
        int number = GameDataSave.ReadTalentSumNumber();
        GameDataSave.ReadTalentIDs();
        GameDataSave.ReadTalentOwned();
        for (int i = 0; i < number; i++)
        {
            if (GameDataSave.TalentIDs[i] == ID)
            {
                if (GameDataSave.TalentOwned[i])
                {
                    talent = GameDataSave.ReadTalentInfo(ID);
                    return true;
                }
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Fills the player's talentAddPara from the owned talents.
    /// </summary>
    public static void AddPlayerTalent(PlayerProperties properties)
    {
        // A talent that is not owned leaves its fields in para as they were before the call.
        TalentAddPara para = properties.talentAddPara;
        TalentInfo talent;
        if (GetOwnedTalent(3002, out talent))
        {
            para.bleedOn = true;
            para.bleedProbability = talent.para1;
            para.bleedHurtRatio = talent.para2;
            para.bleedDurationTime = talent.para3;
        }
        if (GetOwnedTalent(3003, out talent))
        {
            para.angerOn = true;
            para.angerRecoverSpeed = talent.para1;
        }
        if (GetOwnedTalent(3006, out talent))
        {
            para.attackChargeOn = true;
            // The float values are cut toward zero, so a para1 of 2.7 gives 2 charges.
            para.attackChargeNumber = (int)talent.para1;
            para.shieldPointsRecovery = (int)talent.para2;
        }
        if (GetOwnedTalent(3009, out talent))
        {
            para.healthStealOn = true;
            para.healthStealProbability = talent.para1;
            para.healthStealRadio = talent.para2;
        }
        if (GetOwnedTalent(3011, out talent))
        {
            para.fearlessOn = true;
            // Owning this talent resets fearlessHasUsed to false on every call.
            para.fearlessHasUsed = false;
            para.fearlessProbability = talent.para1;
            para.fearlessRatio = talent.para2;
        }
        if (GetOwnedTalent(3013, out talent))
        {
            // Talents 3013 and 3017 both add to coinsAddRatio, so owning both sums their para1
            // values, for example 0.1 + 0.2 = 0.3.
            para.moreCoinsOn = true;
            para.coinsAddRatio += talent.para1;
        }
        if (GetOwnedTalent(3017, out talent))
        {
            para.moreCoinsOn = true;
            para.coinsAddRatio += talent.para1;
        }
        if (GetOwnedTalent(3014, out talent))
        {
            para.moreExpOn = true;
            para.expAddRatio = talent.para1;
        }
        if (GetOwnedTalent(3015, out talent))
        {
            para.advancedPoisonOn = true;
            para.potionRatio = talent.para1;
        }
        if (GetOwnedTalent(3016, out talent))
        {
            para.victoryHornOn = true;
            para.recoverBleedRatio = talent.para1;
        }
    }
}
