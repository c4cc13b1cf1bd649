/// <summary>
/// What equipment, gems and potions share. Stored with LitJson, so fields stay public.
/// crit and avoid are percentages.
/// </summary>
public class WeaponBase
{
    public int ID;
    public string name;
    public WeaponType weaponType;
    public bool isOwned;
    public PriceType priceType;
    public int price;
    public int openLevel;
    public int attack;
    public int defense;
    public int hp;
    public float crit;
    public float avoid;

    public WeaponBase()
    {
    }

    /// <summary>A copy of what an owned record keeps of its table row.</summary>
    protected WeaponBase(WeaponBase info)
    {
        ID = info.ID;
        name = info.name;
        weaponType = info.weaponType;
        isOwned = info.isOwned;
        priceType = info.priceType;
        price = info.price;
        openLevel = info.openLevel;
        attack = info.attack;
        defense = info.defense;
        hp = info.hp;
        crit = info.crit;
        avoid = info.avoid;
    }
}

/// <summary>
/// One row of Configure/weapon: an item with three gem sockets. A socket whose inlay price type
/// is None is open from the start.
/// </summary>
public class WeaponInfo : WeaponBase
{
    public GemType gemType1;
    public GemType gemType2;
    public GemType gemType3;
    public PriceType inlayPriceType1;
    public PriceType inlayPriceType2;
    public PriceType inlayPriceType3;
    public int inlayPrice1;
    public int inlayPrice2;
    public int inlayPrice3;

    public WeaponInfo()
    {
    }

    protected WeaponInfo(WeaponBase info) : base(info)
    {
    }
}

/// <summary>
/// An owned item's sockets: which are unlocked and which gem each holds (-1 empty).
/// </summary>
public class MyWeaponInfo : WeaponInfo
{
    public bool hasUnLocked1;
    public bool hasUnLocked2;
    public bool hasUnLocked3;
    public int GemID1 = -1;
    public int GemID2 = -1;
    public int GemID3 = -1;

    public MyWeaponInfo()
    {
    }

    public MyWeaponInfo(WeaponInfo info) : base(info)
    {
        gemType1 = info.gemType1;
        gemType2 = info.gemType2;
        gemType3 = info.gemType3;
        inlayPriceType1 = info.inlayPriceType1;
        inlayPriceType2 = info.inlayPriceType2;
        inlayPriceType3 = info.inlayPriceType3;
        inlayPrice1 = info.inlayPrice1;
        inlayPrice2 = info.inlayPrice2;
        inlayPrice3 = info.inlayPrice3;
        hasUnLocked1 = inlayPriceType1 == PriceType.None;
        hasUnLocked2 = inlayPriceType2 == PriceType.None;
        hasUnLocked3 = inlayPriceType3 == PriceType.None;
    }
}
