using System.Collections.Generic;
using LitJson;

/// <summary>
/// Loads Configure/gem. A gem's level and type come from its ID: 4001..4005 is the tier
/// (GemLevel), the last digit the kind (GemType). Owned rare gems are stored apart under their
/// MyID. Row: ID, name, price, sell price, openLevel, attack, defense, hp, crit, avoid.
/// </summary>
public class GemInfoLoad : InfoLoadBase
{
    /// <summary>
    /// Rare gem MyIDs start above this, past every table ID but still in the gem band of
    /// AssistCal.GetRewardType.
    /// </summary>
    const int RareGemIDBase = 41000000;

    public static void LoadGemInfo()
    {
        List<string[]> rows = ReadTableRows(ResourceString.GemFileName);
        GameDataSave.GemInfoIDs.Clear();
        for (int i = 0; i < rows.Count; i++)
        {
            GemInfo gem = ParseGem(rows[i]);
            GameDataSave.SaveGemInfo(gem);
            GameDataSave.GemInfoIDs.Add(gem.ID);
            GameDataSave.GemIDs[i] = gem.ID;
        }
        GameDataSave.SaveGemNumber(rows.Count);
        GameDataSave.SaveGemIDs();
        GameDataSave.LoadGemOver();
    }

    static GemInfo ParseGem(string[] info)
    {
        GemInfo gem = new GemInfo();
        int indexStr = 0;
        gem.ID = int.Parse(info[indexStr++]);
        gem.name = info[indexStr++];
        gem.weaponType = WeaponType.Gem;
        gem.gemLevel = (GemLevel)(gem.ID / 10000 % 100 - 1);
        gem.gemType = (GemType)(gem.ID % 10 - 1);
        ParsePrice(info[indexStr++], ref gem.priceType, ref gem.price);
        ParsePrice(info[indexStr++], ref gem.sellPriceType, ref gem.sellPrice);
        gem.openLevel = int.Parse(info[indexStr++]);
        gem.attack = int.Parse(info[indexStr++]);
        gem.defense = int.Parse(info[indexStr++]);
        gem.hp = int.Parse(info[indexStr++]);
        gem.crit = ParseFloat(info[indexStr++]);
        gem.avoid = ParseFloat(info[indexStr++]);
        return gem;
    }

    /// <summary>
    /// Saves the bags as they stand, the first-run default included.
    /// </summary>
    public static void InitGemBags()
    {
        GameDataSave.InitGemBags();
        GameDataSave.SaveGemBags();
        GameDataSave.InitGemBagUnLocked();
        GameDataSave.SaveGemBagUnLocked();
    }

    /// <summary>
    /// A table gem by its ID, or an owned rare gem by its MyID; null when neither exists.
    /// </summary>
    public static GemInfo GetGemInfo(int ID)
    {
        GemInfo gem = GameDataSave.ReadGemInfo(ID);
        if (gem != null)
        {
            return gem;
        }
        return GetMyRareGemInfo(ID);
    }

    public static MyGemInfo GetMyRareGemInfo(int myID)
    {
        string info = GameDataSave.ReadRareGemInfo(myID);
        if (info == string.Empty)
        {
            return null;
        }
        return JsonMapper.ToObject<MyGemInfo>(info);
    }

    public static void SetMyRareGemInfo(MyGemInfo myGemInfo)
    {
        GameDataSave.SaveRareGemInfo(myGemInfo.MyID, JsonMapper.ToJson(myGemInfo));
        List<int> ids = ReadRareGemIDs();
        if (!ids.Contains(myGemInfo.MyID))
        {
            ids.Add(myGemInfo.MyID);
            GameDataSave.SaveRareGemID(JsonMapper.ToJson(ids));
        }
    }

    /// <summary>
    /// The next free MyID, one above the highest stored.
    /// </summary>
    public static int NewRareGemID()
    {
        int maxID = RareGemIDBase;
        foreach (int id in ReadRareGemIDs())
        {
            if (id > maxID)
            {
                maxID = id;
            }
        }
        return maxID + 1;
    }

    static List<int> ReadRareGemIDs()
    {
        List<int> ids = JsonMapper.ToObject<List<int>>(GameDataSave.ReadRareGemID());
        if (ids == null)
        {
            ids = new List<int>();
        }
        return ids;
    }
}
