/// <summary>
/// One row of Configure/gem. MyID is set only on an owned rare gem (see MyGemInfo).
/// </summary>
public class GemInfo : WeaponBase
{
    public GemType gemType;
    public GemLevel gemLevel;
    public PriceType sellPriceType;
    public int sellPrice;
    public int MyID;

    public GemInfo()
    {
    }

    protected GemInfo(WeaponBase info) : base(info)
    {
    }
}

/// <summary>
/// An owned rare gem. It is stored under its own MyID, which the bag, sockets and fusion slots
/// hold in place of the table ID. Only the stat of its gemType is kept; the others are -1.
/// </summary>
public class MyGemInfo : GemInfo
{
    public int currentAttack = -1;
    public int currentDefense = -1;
    public int currentHp = -1;

    public MyGemInfo()
    {
    }

    public MyGemInfo(GemInfo info) : base(info)
    {
        gemType = info.gemType;
        gemLevel = info.gemLevel;
        sellPriceType = info.sellPriceType;
        sellPrice = info.sellPrice;
        MyID = GemInfoLoad.NewRareGemID();
        switch (gemType)
        {
            case GemType.Warrior:
                currentAttack = attack;
                break;
            case GemType.Guard:
                currentDefense = defense;
                break;
            case GemType.Life:
                currentHp = hp;
                break;
        }
    }

    /// <summary>
    /// True when the stat of its type has reached the fusion cap.
    /// </summary>
    public bool IsReachTop()
    {
        switch (gemType)
        {
            case GemType.Warrior:
                return currentAttack >= ParamLoader.MaxAttack;
            case GemType.Guard:
                return currentDefense >= ParamLoader.MaxDefense;
            case GemType.Life:
                return currentHp >= ParamLoader.MaxHp;
        }
        return true;
    }
}
