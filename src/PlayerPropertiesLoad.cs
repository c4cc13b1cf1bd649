using System.Collections.Generic;
using LitJson;

/// <summary>
/// Loads the player's starting values (Configure/initialise, one row) and the enemies
/// (Configure/enemy), and adds the equipped items' and talents' bonuses to a fighter.
/// initialise row: name, level, hp, attack, crit, armorID, helmetID, shieldID, weaponID,
/// avoidBleed, defense, defensePerShield, then the thirteen multipliers and times of
/// MyPlayerProperties in field order, revivalDiamond.
/// enemy row: ID, name, level, hp, attack, crit, armorID, helmetID, shieldID, weaponID, rate,
/// dizzy_time, atk_wait_time, attackSumNumber, attack kinds (a|b), their difficulties (a|b),
/// then R|G|B for armor, helmet, shield and sword.
/// </summary>
public class PlayerPropertiesLoad : InfoLoadBase
{
    public static void LoadPlayerInitInfo()
    {
        GameDataSave.SavePlayerInfo(ReadPlayerInitInfo());
        GameDataSave.LoadPlayerInfoOver();
    }

    /// <summary>
    /// Takes the new starting values but keeps the equipment the player wears.
    /// </summary>
    public static void UpdatePlayerInitInfoVersion()
    {
        MyPlayerProperties old = GameDataSave.ReadPlayerInfo();
        MyPlayerProperties player = ReadPlayerInitInfo();
        if (old != null)
        {
            player.armorID = old.armorID;
            player.helmetID = old.helmetID;
            player.shieldID = old.shieldID;
            player.weaponID = old.weaponID;
        }
        GameDataSave.SavePlayerInfo(player);
        GameDataSave.LoadPlayerInfoOver();
    }

    static MyPlayerProperties ReadPlayerInitInfo()
    {
        string[] info = ReadTableRows(ResourceString.PlayerInitialiseFileName)[0];
        MyPlayerProperties player = new MyPlayerProperties();
        int indexStr = ParseBase(info, player);
        player.avoidBleed = int.Parse(info[indexStr++]);
        player.defense = int.Parse(info[indexStr++]);
        player.defensePerShield = int.Parse(info[indexStr++]);
        player.scrapMultiple = ParseFloat(info[indexStr++]);
        player.outburstMultiple = ParseFloat(info[indexStr++]);
        player.threeAttackMultiple = ParseFloat(info[indexStr++]);
        player.mustKillMultiple = ParseFloat(info[indexStr++]);
        player.mustKillRecoverTime = ParseFloat(info[indexStr++]);
        player.mustKillShieldDefendSuccessReback = ParseFloat(info[indexStr++]);
        player.mustKillSwordDefendSuccessReback = ParseFloat(info[indexStr++]);
        player.mustKillAttackReback = ParseFloat(info[indexStr++]);
        player.swordDefendSuccessAttackPowerPro = ParseFloat(info[indexStr++]);
        player.swordDefendSuccessStalementPro = ParseFloat(info[indexStr++]);
        player.shieldDefendSuccessAttackPowerPro = ParseFloat(info[indexStr++]);
        player.avoidDefendSuccessAttackPowerPro = ParseFloat(info[indexStr++]);
        player.avoidRecoverTime = ParseFloat(info[indexStr++]);
        player.revivalDiamond = int.Parse(info[indexStr++]);
        return player;
    }

    static int ParseBase(string[] info, PropertiesBase properties)
    {
        int indexStr = 0;
        properties.name = info[indexStr++];
        properties.level = int.Parse(info[indexStr++]);
        properties.hp = int.Parse(info[indexStr++]);
        properties.attack = int.Parse(info[indexStr++]);
        properties.crit = ParseFloat(info[indexStr++]);
        properties.armorID = int.Parse(info[indexStr++]);
        properties.helmetID = int.Parse(info[indexStr++]);
        properties.shieldID = int.Parse(info[indexStr++]);
        properties.weaponID = int.Parse(info[indexStr++]);
        return indexStr;
    }

    public static void LoadAIInitInfo()
    {
        List<string[]> rows = ReadTableRows(ResourceString.EnemyFileName);
        foreach (string[] row in rows)
        {
            AIPlayerProperties ai = new AIPlayerProperties();
            ai.ID = int.Parse(row[0]);
            string[] info = new string[row.Length - 1];
            System.Array.Copy(row, 1, info, 0, info.Length);
            int indexStr = ParseBase(info, ai);
            ai.isAI = true;
            ai.rate = ParseFloat(info[indexStr++]);
            ai.dizzy_time = ParseFloat(info[indexStr++]);
            ai.atk_wait_time = ParseFloat(info[indexStr++]);
            ai.attackSumNumber = int.Parse(info[indexStr++]);
            ai.atk_type_kind = ParseEnumList<AnimationKind>(info[indexStr++]);
            ai.atk_type_diff = ParseIntList(info[indexStr++]);
            Parse3Ints(info[indexStr++], ref ai.Armor_R, ref ai.Armor_G, ref ai.Armor_B);
            Parse3Ints(info[indexStr++], ref ai.Helmet_R, ref ai.Helmet_G, ref ai.Helmet_B);
            Parse3Ints(info[indexStr++], ref ai.Shield_R, ref ai.Shield_G, ref ai.Shield_B);
            Parse3Ints(info[indexStr++], ref ai.Sword_R, ref ai.Sword_G, ref ai.Sword_B);
            GameDataSave.SaveAIInfo(ai.ID, JsonMapper.ToJson(ai));
        }
    }

    public static MyPlayerProperties GetPlayerInfo()
    {
        return GameDataSave.ReadPlayerInfo();
    }

    public static void SetPlayerInfo(MyPlayerProperties playerInfo)
    {
        GameDataSave.SavePlayerInfo(playerInfo);
    }

    /// <summary>
    /// The enemy of the chosen battle (GameDataSave.ReadAICurrentID).
    /// </summary>
    public static PropertiesBase GetCurrentAIInfo()
    {
        return JsonMapper.ToObject<AIPlayerProperties>(GameDataSave.ReadAIInfo(GameDataSave.ReadAICurrentID()));
    }

    /// <summary>
    /// Adds the four equipped items and the gems in their sockets (attack, hp, crit and avoid
    /// in percent, defense as damage each shield point blocks), then the talents that raise
    /// these values. BloodMax is final after this.
    /// </summary>
    public static void AddWeaponAndTalentProperties(PlayerProperties properties, MyPlayerProperties player)
    {
        int[] equipped = new int[] { player.weaponID, player.shieldID, player.helmetID, player.armorID };
        float crit = 0f;
        float avoid = 0f;
        foreach (int ID in equipped)
        {
            WeaponInfo weapon = WeaponLoad.GetWeapInfo(ID);
            AddItem(properties, weapon, ref crit, ref avoid);
            MyWeaponInfo myWeapon = WeaponLoad.GetMyWeaponInfo(ID);
            int[] gems = new int[] { myWeapon.GemID1, myWeapon.GemID2, myWeapon.GemID3 };
            foreach (int gemID in gems)
            {
                if (gemID > 0)
                {
                    AddItem(properties, GemInfoLoad.GetGemInfo(gemID), ref crit, ref avoid);
                }
            }
        }
        properties.crit += crit / 100f;
        properties.avoid += avoid / 100f;

        TalentInfo talent;
        if (TalentLoad.GetOwnedTalent(3001, out talent))
        {
            properties.attackNormalHurt = (int)(properties.attackNormalHurt * (1f + talent.para1));
        }
        if (TalentLoad.GetOwnedTalent(3004, out talent))
        {
            properties.critAvoidProbability += talent.para1;
        }
        if (TalentLoad.GetOwnedTalent(3005, out talent))
        {
            properties.crit += talent.para1;
        }
        if (TalentLoad.GetOwnedTalent(3007, out talent))
        {
            properties.ShieldDefendAttackHurtPer = (int)(properties.ShieldDefendAttackHurtPer * (1f + talent.para1));
        }
        if (TalentLoad.GetOwnedTalent(3008, out talent))
        {
            properties.BloodMax = (int)(properties.BloodMax * (1f + talent.para1));
        }
        if (TalentLoad.GetOwnedTalent(3012, out talent))
        {
            properties.ShieldDefendAttackHurtPer += (int)talent.para1;
        }
    }

    /// <summary>
    /// A rare gem adds its grown stat instead of the table's.
    /// </summary>
    static void AddItem(PlayerProperties properties, WeaponBase item, ref float crit, ref float avoid)
    {
        MyGemInfo rareGem = item as MyGemInfo;
        if (rareGem != null)
        {
            properties.attackNormalHurt += System.Math.Max(rareGem.currentAttack, 0);
            properties.ShieldDefendAttackHurtPer += System.Math.Max(rareGem.currentDefense, 0);
            properties.BloodMax += System.Math.Max(rareGem.currentHp, 0);
        }
        else
        {
            properties.attackNormalHurt += item.attack;
            properties.ShieldDefendAttackHurtPer += item.defense;
            properties.BloodMax += item.hp;
        }
        crit += item.crit;
        avoid += item.avoid;
    }
}
