using System.Collections.Generic;

/// <summary>
/// A fighter's base values. crit is a percentage. The four IDs are keys of
/// ResourceString.EquipmentsName.
/// </summary>
public class PropertiesBase
{
    public string name;
    public int level;
    public int hp;
    public int attack;
    public float crit;
    public bool isAI;
    public int armorID;
    public int helmetID;
    public int shieldID;
    public int weaponID;
}

/// <summary>
/// The player's values from Configure/initialise, with the equipped items. Stored with LitJson.
/// </summary>
public class MyPlayerProperties : PropertiesBase
{
    public int avoidBleed;
    public int defense;
    public int defensePerShield;
    public float scrapMultiple;
    public float outburstMultiple;
    public float threeAttackMultiple;
    public float mustKillMultiple;
    public float mustKillRecoverTime;
    public float mustKillShieldDefendSuccessReback;
    public float mustKillSwordDefendSuccessReback;
    public float mustKillAttackReback;
    public float swordDefendSuccessAttackPowerPro;
    public float swordDefendSuccessStalementPro;
    public float shieldDefendSuccessAttackPowerPro;
    public float avoidDefendSuccessAttackPowerPro;
    public float avoidRecoverTime;
    public int revivalDiamond;
}

/// <summary>
/// One enemy of Configure/enemy: how it attacks (kinds with their difficulty, in pairs) and the
/// colours (0..255) of its equipment.
/// </summary>
public class AIPlayerProperties : PropertiesBase
{
    public int ID;
    public float rate;
    public float dizzy_time;
    public float atk_wait_time;
    public int attackSumNumber;
    public List<AnimationKind> atk_type_kind = new List<AnimationKind>();
    public List<int> atk_type_diff = new List<int>();
    public int Armor_R;
    public int Armor_G;
    public int Armor_B;
    public int Helmet_R;
    public int Helmet_G;
    public int Helmet_B;
    public int Shield_R;
    public int Shield_G;
    public int Shield_B;
    public int Sword_R;
    public int Sword_G;
    public int Sword_B;
}
