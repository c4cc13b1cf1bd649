using System.Collections.Generic;
using LitJson;

/// <summary>
/// Loads Configure/prop, the five potions. Row: ID, name, potionType, price, openLevel, para1
/// (the effect in percent).
/// </summary>
public class PotionLoad : InfoLoadBase
{
    public static void LoadPotionInfo()
    {
        List<string[]> rows = ReadTableRows(ResourceString.PotionFileName);
        for (int i = 0; i < rows.Count; i++)
        {
            string[] info = rows[i];
            PotionInfo potion = new PotionInfo();
            int indexStr = 0;
            potion.ID = int.Parse(info[indexStr++]);
            potion.name = info[indexStr++];
            potion.weaponType = WeaponType.Potion;
            potion.potionType = ParseEnum<PotionType>(info[indexStr++]);
            ParsePrice(info[indexStr++], ref potion.priceType, ref potion.price);
            potion.openLevel = int.Parse(info[indexStr++]);
            potion.para1 = int.Parse(info[indexStr++]);
            GameDataSave.SavePotionInfo(potion.ID, JsonMapper.ToJson(potion));
            GameDataSave.PotionIDs[i] = potion.ID;
        }
        GameDataSave.SavePotionIDs();
    }

    /// <summary>
    /// Null for an ID the table does not hold.
    /// </summary>
    public static PotionInfo GetPotionInfo(int ID)
    {
        return JsonMapper.ToObject<PotionInfo>(GameDataSave.ReadPotionInfo(ID));
    }

    public static PotionInfo GetPotionInfo(PotionType potionType)
    {
        return GetPotionInfo(ResourceString.UIPotionID[potionType]);
    }
}
