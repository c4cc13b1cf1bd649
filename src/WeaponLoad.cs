/*
 * Builds the saved equipment catalogue from the weapon table. LoadWeaponTable parses every row
 * first, then saves each record, rebuilds WeaponInfoIDs and fills the sword, shield, helmet and
 * armor ID and owned arrays by running counters before saving counts and arrays. A first load also
 * gives every owned item a MyWeaponInfo; a version reload carries over only the owned flag and a
 * lifted lock, and UpdateMyWeaponInfoVersion adds the missing MyWeaponInfo records.
 */
using System.Collections.Generic;

/// <summary>
/// Loads Configure/weapon into the save store: one WeaponInfo per item and the sword, shield,
/// helmet and armor ID/owned arrays, with a MyWeaponInfo for every item owned from the start.
/// Row: ID, name, owned (0/1), price, openLevel, attack, defense, hp, crit, avoid,
/// gemType1|gemType2|gemType3, inlay price 1, 2, 3.
/// </summary>
public class WeaponLoad : InfoLoadBase
{
    public static void LoadWeaponInfo()
    {
        LoadWeaponTable(false);
    }

    /// <summary>
    /// Reloads the table after a version change; items keep the owned flag and a lifted level
    /// lock (openLevel -1) they had.
    /// </summary>
    public static void LoadWeaponInfoVersion()
    {
        LoadWeaponTable(true);
    }

    /// <summary>
    /// Gives every owned item that has none a MyWeaponInfo; existing sockets stay as they are.
    /// </summary>
    public static void UpdateMyWeaponInfoVersion()
    {
        GameDataSave.InitMyWeaponInfo();
        for (int i = 0; i < GameDataSave.WeaponInfoIDs.Count; i++)
        {
            WeaponInfo info = GameDataSave.ReadWeaponInfo(GameDataSave.WeaponInfoIDs[i]);
            // The Contains check keeps an item's existing sockets and gems from being replaced by
            // a fresh record reset to the table's defaults.
            if (info.isOwned && !GameDataSave.myWeaponInfoIDs.Contains(info.ID))
            {
                SetMyWeaponInfo(new MyWeaponInfo(info));
            }
        }
    }

    static void LoadWeaponTable(bool keepOwned)
    {
        List<string[]> rows = ReadTableRows(ResourceString.WeaponFileName);
        List<WeaponInfo> infos = new List<WeaponInfo>();
        // All rows are parsed, and old records read, before anything is saved, so GetWeapInfo
        // still sees the previous record and not one this reload already wrote.
        for (int i = 0; i < rows.Count; i++)
        {
            WeaponInfo info = ParseWeapon(rows[i]);
            if (keepOwned)
            {
                WeaponInfo old = GetWeapInfo(info.ID);
                if (old != null)
                {
                    info.isOwned = old.isOwned;
                    // Only a lifted lock survives: an old -1 with a new row level of 10 stays -1,
                    // while an old 5 takes the new 10.
                    if (old.openLevel < 0)
                    {
                        info.openLevel = old.openLevel;
                    }
                }
            }
            infos.Add(info);
        }

        // Each counter is both the next free slot in its array and, after the loop, that type's
        // count: three swords fill SwordIDs[0..2] and save 3 as the sword number. An item of none
        // of these four types is saved and listed in WeaponInfoIDs but enters no per-type array.
        int sword = 0, shield = 0, helmet = 0, armor = 0;
        // Cleared first so the list holds this table's IDs in row order.
        GameDataSave.WeaponInfoIDs.Clear();
        foreach (WeaponInfo info in infos)
        {
            GameDataSave.SaveWeaponInfo(info);
            GameDataSave.WeaponInfoIDs.Add(info.ID);
            switch (info.weaponType)
            {
                case WeaponType.Sword:
                    GameDataSave.SwordIDs[sword] = info.ID;
                    GameDataSave.SwordOwned[sword++] = info.isOwned;
                    break;
                case WeaponType.Shield:
                    GameDataSave.ShieldIDs[shield] = info.ID;
                    GameDataSave.ShieldOwned[shield++] = info.isOwned;
                    break;
                case WeaponType.Helmet:
                    GameDataSave.HelmetIDs[helmet] = info.ID;
                    GameDataSave.HelmetOwned[helmet++] = info.isOwned;
                    break;
                case WeaponType.Armor:
                    GameDataSave.ArmorIDs[armor] = info.ID;
                    GameDataSave.ArmorOwned[armor++] = info.isOwned;
                    break;
            }
            if (!keepOwned && info.isOwned)
            {
                SetMyWeaponInfo(new MyWeaponInfo(info));
            }
        }
        GameDataSave.SaveSwordNumber(sword);
        GameDataSave.SaveSwordIDs();
        GameDataSave.SaveSwordOwned();
        GameDataSave.SaveShieldNumber(shield);
        GameDataSave.SaveShieldIDs();
        GameDataSave.SaveShieldOwned();
        GameDataSave.SaveHelmetNumber(helmet);
        GameDataSave.SaveHelmetIDs();
        GameDataSave.SaveHelmetOwned();
        GameDataSave.SaveArmorNumber(armor);
        GameDataSave.SaveArmorIDs();
        GameDataSave.SaveArmorOwned();
        GameDataSave.LoadWeaponInfoOver();
    }

    static WeaponInfo ParseWeapon(string[] info)
    {
        WeaponInfo weapon = new WeaponInfo();
        int indexStr = 0;
        weapon.ID = int.Parse(info[indexStr++]);
        weapon.name = info[indexStr++];
        // The type comes from the ID through AssistCal, not from a column, so the owned flag is
        // the third cell.
        weapon.weaponType = AssistCal.GetWeaponType(weapon.ID);
        weapon.isOwned = int.Parse(info[indexStr++]) > 0;
        // One cell gives both the price type and the amount.
        ParsePrice(info[indexStr++], ref weapon.priceType, ref weapon.price);
        weapon.openLevel = int.Parse(info[indexStr++]);
        weapon.attack = int.Parse(info[indexStr++]);
        weapon.defense = int.Parse(info[indexStr++]);
        weapon.hp = int.Parse(info[indexStr++]);
        weapon.crit = ParseFloat(info[indexStr++]);
        weapon.avoid = ParseFloat(info[indexStr++]);
        // The gem cell must list at least three types; a shorter list makes the indexing below
        // throw, and extra entries are ignored.
        List<GemType> gemTypes = ParseEnumList<GemType>(info[indexStr++]);
        weapon.gemType1 = gemTypes[0];
        weapon.gemType2 = gemTypes[1];
        weapon.gemType3 = gemTypes[2];
        ParsePrice(info[indexStr++], ref weapon.inlayPriceType1, ref weapon.inlayPrice1);
        ParsePrice(info[indexStr++], ref weapon.inlayPriceType2, ref weapon.inlayPrice2);
        ParsePrice(info[indexStr++], ref weapon.inlayPriceType3, ref weapon.inlayPrice3);
        return weapon;
    }

    /// <summary>
    /// Null for an ID the table does not hold.
    /// </summary>
    public static WeaponInfo GetWeapInfo(int ID)
    {
        try
        {
            return GameDataSave.ReadWeaponInfo(ID);
        }
        catch (KeyNotFoundException)
        {
            return null;
        }
    }

    public static void SetWeapInfo(WeaponInfo weaponInfo)
    {
        GameDataSave.SaveWeaponInfo(weaponInfo);
    }

    public static MyWeaponInfo GetMyWeaponInfo(int ID)
    {
        return GameDataSave.ReadMyWeaponInfo(ID);
    }

    public static void SetMyWeaponInfo(MyWeaponInfo myWeaponInfo)
    {
        GameDataSave.SaveMyWeaponInfo(myWeaponInfo);
    }
}
