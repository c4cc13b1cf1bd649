using System.Collections;
using UnityEngine;

/// <summary>
/// Store screen. It shows the coin or the diamond page (currentStoreShow) of BillingManager's
/// twelve goods, six a page; a click on a good asks the billing for it, and the goods are added
/// only when Android reports the purchase (BillingManager.onPurcaseSuccess). Back and Escape hide
/// the store and re-enable the screen named by whichCall, which left its buttons disabled.
/// </summary>
public class UI_Store : MonoInstance<UI_Store>, UIBase
{
    public static WhichCallStore whichCall;
    public static StoreShow currentStoreShow;

    /// <summary>
    /// Goods on a page: BillingManager's first six are coins, the last six diamonds.
    /// </summary>
    public const int GoodsPerPage = 6;

    public UIButton[] buttonGoods;          // 6: the goods of the page
    public UILabel[] labelGoodsNumber;      // 6: how many coins or diamonds
    public UILabel[] labelGoodsPrice;       // 6: the price
    public UISprite[] spriteGoods;          // 6: "Coin" or "Diamond"

    public UIButton buttonBack;

    public UILabel labelCoins;
    public UILabel labelDiamond;

    private bool buttonEnable = true;
    private bool hasSetScale = false;

    void Start()
    {
        for (int i = 0; i < buttonGoods.Length; i++)
        {
            UIEventListener.Get(buttonGoods[i].gameObject).onClick = ButtonOnClicked;
        }
        UIEventListener.Get(buttonBack.gameObject).onClick = ButtonOnClicked;
    }

    void Update()
    {
        if (buttonEnable == false)
        {
            return;
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            StartCoroutine(BackToCaller());
        }
    }

    public void Show()
    {
        if (hasSetScale == false)
        {
            transform.localScale = Vector3.one;
            hasSetScale = true;
        }
        gameObject.SetActiveRecursively(true);

        int first = FirstGoodsOfPage();
        for (int i = 0; i < buttonGoods.Length; i++)
        {
            labelGoodsNumber[i].text = BillingManager.COINS_ADD[first + i].ToString();
            labelGoodsPrice[i].text = "$" + BillingManager.GOODS_PRICE[first + i].ToString("0.00");
            spriteGoods[i].spriteName = BillingManager.COINS_Type[first + i] == PriceType.Gold ? "Coin" : "Diamond";
        }

        UpdateMoney();
        EnableButtons();
    }

    private int FirstGoodsOfPage()
    {
        return currentStoreShow == StoreShow.Coin ? 0 : GoodsPerPage;
    }

    private void ButtonOnClicked(GameObject button)
    {
        AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);

        if (button == buttonBack.gameObject)
        {
            StartCoroutine(BackToCaller());
            return;
        }

        for (int i = 0; i < buttonGoods.Length; i++)
        {
            if (button == buttonGoods[i].gameObject)
            {
                BillingManager.instance.callBilling(FirstGoodsOfPage() + i);
                return;
            }
        }
    }

    /// <summary>
    /// The caller is re-enabled one frame later, so the Escape that closed the store is not read
    /// again by the caller's own Update in the same frame.
    /// </summary>
    private IEnumerator BackToCaller()
    {
        DisableButtons();
        yield return 0;
        Hide();

        UI_Manage uiManage = UI_Manage.GetInstance();
        switch (whichCall)
        {
            case WhichCallStore.FightingLevels:
                uiManage.uiFightingLevelsCreator.UpdateMoney();
                uiManage.uiFightingLevelsCreator.EnableButtons();
                break;
            case WhichCallStore.FightingReady:
                uiManage.uiFightingReadyCreator.UpdateMoney();
                uiManage.uiFightingReadyCreator.EnableButtons();
                break;
            case WhichCallStore.Role:
                uiManage.uiRoleCreator.UpdateMoney();
                uiManage.uiRoleCreator.EnableButtons();
                break;
            case WhichCallStore.FightingLose:
                UI_FightingLoseMasterCtrl loseCtrl = FindObjectOfType(typeof(UI_FightingLoseMasterCtrl)) as UI_FightingLoseMasterCtrl;
                if (loseCtrl != null)
                {
                    loseCtrl.UpdateMoney();
                    loseCtrl.EnableButtons();
                }
                break;
            case WhichCallStore.FightingWin:
                UI_FightingWinCtrl winCtrl = FindObjectOfType(typeof(UI_FightingWinCtrl)) as UI_FightingWinCtrl;
                if (winCtrl != null)
                {
                    winCtrl.UpdateMoney();
                    winCtrl.EnableButtons();
                }
                break;
            case WhichCallStore.WeaponMain:
                uiManage.uiWeaponMainCreator.UpdateMoney();
                uiManage.uiWeaponMainCreator.EnableButtons();
                break;
            case WhichCallStore.Achievement:
                uiManage.uiAchievementCreator.UpdateMoney();
                uiManage.uiAchievementCreator.EnableButtons();
                break;
            case WhichCallStore.SevenDay:
                uiManage.uiSevenDayAndBuyCreator.UpdateMoney();
                uiManage.uiSevenDayAndBuyCreator.EnableButtons();
                break;
            case WhichCallStore.LimitedTimeBuy:
                uiManage.uiLimitedTimeBuyCreator.UpdateMoney();
                uiManage.uiLimitedTimeBuyCreator.EnableButtons();
                break;
        }
    }

    public void Hide()
    {
        gameObject.SetActiveRecursively(false);
    }

    public void UpdateMoney()
    {
        labelCoins.text = GameDataSave.ReadGoldNumber().ToString();
        labelDiamond.text = GameDataSave.ReadDiamondNumber().ToString();
    }

    public void EnableButtons()
    {
        buttonEnable = true;
        for (int i = 0; i < buttonGoods.Length; i++)
        {
            buttonGoods[i].isEnabled = true;
        }
        buttonBack.isEnabled = true;
    }

    public void DisableButtons()
    {
        buttonEnable = false;
        for (int i = 0; i < buttonGoods.Length; i++)
        {
            buttonGoods[i].isEnabled = false;
        }
        buttonBack.isEnabled = false;
    }

    public bool IsShowing()
    {
        return gameObject.active == true;
    }
}
