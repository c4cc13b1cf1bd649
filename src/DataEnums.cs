/// <summary>
/// Kinds of item; AssistCal.GetWeaponType derives them from the ID bands.
/// </summary>
public enum WeaponType
{
    Null,
    Sword,
    Shield,
    Helmet,
    Armor,
    Gem,
    Potion
}

/// <summary>
/// Currency of a price or reward. None on a socket means it is open for free; NotForSale means
/// the item cannot be bought.
/// </summary>
public enum PriceType
{
    Gold,
    Diamond,
    Exp,
    SP,
    None,
    NotForSale
}

public enum RewardType
{
    Null,
    Weapon,
    Potion,
    Gem,
    Coins,
    Diamond,
    Exp,
    SP
}

/// <summary>
/// The member name is part of the saved potion-count key, so the names must stay.
/// </summary>
public enum PotionType
{
    Health,
    Warrior,
    Guardian,
    Experience,
    Supreme
}

/// <summary>
/// The last digit of a gem ID: 1 Warrior, 2 Guard, 3 Life, 4 Crit, 5 Avoid.
/// </summary>
public enum GemType
{
    Warrior,
    Guard,
    Life,
    Crit,
    Avoid
}

/// <summary>
/// The tier digit of a gem ID (4001 Small .. 4005 RareGem). Saved as int, so the order stays.
/// </summary>
public enum GemLevel
{
    Small,
    Middle,
    Large,
    Sovereign,
    RareGem
}

/// <summary>
/// Values 1..19 match the keys of UIString.AchievemrntDescribe; the table stores the number.
/// </summary>
public enum AchievementType
{
    LevelReach = 1,
    FinishGivenLevel = 2,
    ObtainCoins = 3,
    KillEnemyNumber = 4,
    ObtainGivenWeapon = 5,
    FusionGivenGems = 6,
    ObtainGemsNumber = 7,
    EquipGemsNumber = 8,
    FusionGemsCount = 9,
    ShieldDefendSuccess = 10,
    SwordDefendSuccess = 11,
    AvoidSuccess = 12,
    DrunkOption = 13,
    ObtainWeaponNumber = 14,
    ObtainThreeStarsNumber = 15,
    FinishAllLevelGivenDiffculty = 16,
    FinishAllLevelAllThreeStars = 17,
    FinishRewardLevelNumber = 18,
    UseMustKillNumber = 19
}

public enum AnimationKind
{
    Normal,
    NormalAttack,
    SpecialAttack,
    SpecialAttackSeparate,
    CombineAttack,
    AIBlock
}

public enum AttackType
{
    sword,
    foot,
    shield,
    head
}

/// <summary>
/// Which dodge escapes an attack: Double either side, NoWay none.
/// </summary>
public enum AvoidDir
{
    Double,
    Left,
    Right,
    NoWay
}

public enum SystemPerformance
{
    low,
    low_middle,
    middle,
    High,
    Light
}

public enum ScreenSize
{
    SIZE_MINI,
    SIZE_SMALL,
    SIZE_MIDDLE,
    SIZE_LARGE,
    SIZE_VERY_LARGE
}
