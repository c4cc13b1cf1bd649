/*
 * Shows one gift pack, picked by its slot in GameDataSave.GiftPackInfoIDs: Show fills the title,
 * one line per reward and both prices, and shows either the buy button or the bought marker. A buy
 * click passes the slot and pack ID to the owning list's ClickedBuy. Show must run before a click,
 * since it sets the list, slot and ID the click sends.
 */
using UnityEngine;

/// <summary>
/// Details of one bundle: its title, what it holds, its prices and a buy button that goes through
/// the bundles list's purchase checks.
/// </summary>
public class UI_Bundles_List : MonoBehaviour
{
    public UILabel labelTitle;
    public UILabel[] labelRewards;
    public UILabel labelOldCost;
    public UILabel labelNowCost;
    public UIButton buttonBuy;
    public GameObject objectHasBuyed;

    private UI_SevenDayAndLimitedBuy_BundlesList uiBundlesList;
    private int index;
    private int ID;

    void Start()
    {
        UIEventListener.Get(buttonBuy.gameObject).onClick = ButtonOnClicked;
    }

    public void Show(UI_SevenDayAndLimitedBuy_BundlesList _uiBundlesList, int _index)
    {
        uiBundlesList = _uiBundlesList;
        index = _index;
        ID = GameDataSave.GiftPackInfoIDs[index];
        GiftPackInfo giftPackInfo = GameDataSave.ReadGiftPackInfo(ID);

        // Activating the whole row first turns back on any reward labels hidden by an earlier Show
        // for a pack with fewer rewards.
        gameObject.SetActiveRecursively(true);
        labelTitle.text = UIString.GiftPackTitle[ID];
        for (int i = 0; i < labelRewards.Length; i++)
        {
            // The type, number and ID lists are read at the same i. Example: with 4 labels and 2
            // rewards, labels 0 and 1 read "number x name" and labels 2 and 3 are hidden.
            if (i < giftPackInfo.rewardTypeList.Count)
            {
                labelRewards[i].text = giftPackInfo.rewardNumberList[i].ToString() + " x " + RewardName(giftPackInfo.rewardTypeList[i], giftPackInfo.rewardIDList[i]);
            }
            else
            {
                labelRewards[i].gameObject.SetActiveRecursively(false);
            }
        }
        labelOldCost.text = giftPackInfo.OldCost.ToString();
        labelNowCost.text = giftPackInfo.NowCost.ToString();

        // A bought pack shows its marker instead of the buy button.
        buttonBuy.gameObject.SetActiveRecursively(!giftPackInfo.hasBuyed);
        objectHasBuyed.SetActiveRecursively(giftPackInfo.hasBuyed);
        // Opened by a click on the enabled list, so it takes clicks at once.
        EnableButtons();
    }

    private string RewardName(RewardType rewardType, int rewardID)
    {
        switch (rewardType)
        {
            case RewardType.Gem:
                return GemInfoLoad.GetGemInfo(rewardID).name;
            case RewardType.Potion:
                return PotionLoad.GetPotionInfo(rewardID).name;
            case RewardType.Weapon:
                return WeaponLoad.GetWeapInfo(rewardID).name;
            case RewardType.SP:
                return "Talent Points";
            default:
                // Types without a name lookup show their enum name.
                return rewardType.ToString();
        }
    }

    public void Hide()
    {
        gameObject.SetActiveRecursively(false);
    }

    public void EnableButtons()
    {
        buttonBuy.isEnabled = true;
    }

    public void DisableButtons()
    {
        buttonBuy.isEnabled = false;
    }

    private void ButtonOnClicked(GameObject button)
    {
        AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
        uiBundlesList.ClickedBuy(index, ID);
    }
}
