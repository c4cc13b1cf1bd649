/*
 * Fills the sell info panel for one gem. A negative id hides the panel; any other id loads the gem
 * and shows its name, one stat line and its sell price with a currency icon. RareGem entries are
 * cast to MyGemInfo and use their current values, and other gems show the base stat for their
 * type.
 */
using UnityEngine;

public class UI_WeaponInfoGemSellInfo : MonoBehaviour {

    public UILabel labelName;
    public UILabel labelPro;
    public UILabel labelSell;
    public UISprite coinSprite;

    public void Show(int ID)
    {
        // Only negative ids hide the panel; 0 still goes on to the gem lookup.
        if (ID < 0)
        {
            gameObject.SetActiveRecursively(false);
            return;
        }
        gameObject.SetActiveRecursively(true);

        GemInfo gemInfo = GemInfoLoad.GetGemInfo(ID);
        GemLevel level = gemInfo.gemLevel;
        switch (level)
        {
            case GemLevel.RareGem:
                // The cast throws InvalidCastException if a RareGem entry is not a MyGemInfo.
                MyGemInfo myGemInfo = (MyGemInfo)gemInfo;
                ShowMyGemInfo(myGemInfo);
                break;
            default:
                ShowGemInfo(gemInfo);
                break;
        }
    }

    /// <summary>
    /// Picks the stat line by gem type; a type outside these five, or a price type other than Gold
    /// or Diamond, leaves the earlier text or icon in place.
    /// </summary>
    void ShowGemInfo(GemInfo gemInfo)
    {
        labelName.text = gemInfo.name;
        switch(gemInfo.gemType)
        {
            case GemType.Guard:
                labelPro.text = "DEFENSE:+" + gemInfo.defense.ToString();
                break;
            case GemType.Life:
                labelPro.text = "HP:+" + gemInfo.hp.ToString();
                break;
            case GemType.Warrior:
                labelPro.text = "ATK:+" + gemInfo.attack.ToString();
                break;
            case GemType.Crit:
                labelPro.text = "CRIT:+" + gemInfo.crit.ToString() + "%";
                break;
            case GemType.Avoid:
                labelPro.text = "DODGE CHARGE RATE:+" + gemInfo.avoid.ToString() + "%";
                break;
        }

        switch(gemInfo.sellPriceType)
        {
            case PriceType.Gold:
                coinSprite.spriteName = "Coin";
                break;
            case PriceType.Diamond:
                coinSprite.spriteName = "Diamond";
                break;
        }
        // For example, a sellPrice of 30 shows "X30".
        labelSell.text = "X" + gemInfo.sellPrice.ToString();
    }

    /// <summary>
    /// Shows the first non-negative value among attack, defense and hp, in that order. If all three
    /// are negative, the previous text stays. The icon follows the gem's sell currency.
    /// </summary>
    void ShowMyGemInfo(MyGemInfo myGemInfo)
    {
        labelName.text = myGemInfo.name;
        labelSell.text = "X" + myGemInfo.sellPrice.ToString();
        // Every price type other than Diamond shows the coin icon.
        coinSprite.spriteName = myGemInfo.sellPriceType == PriceType.Diamond ? "Diamond" : "Coin";

        if (myGemInfo.currentAttack >= 0)
        {
            labelPro.text = "ATK:+" + myGemInfo.currentAttack.ToString();
        }
        else if (myGemInfo.currentDefense >= 0)
        {
            labelPro.text = "DEFENSE:+" + myGemInfo.currentDefense.ToString();
        }
        else if(myGemInfo.currentHp >= 0)
        {
            labelPro.text = "HP:+" + myGemInfo.currentHp.ToString();
        }
    }
}
