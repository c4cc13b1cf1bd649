/*
 * Pops up a confirmation window whose layout and texts come from a WindowConfirmationPara. Show
 * picks one of two layouts by ShowMoney and hides the buttons the chosen showType does not need.
 * It then fills the labels from the UIString tables and fades the panel in. An accepted click or
 * Escape is mapped to a WindowConfirmationButtons value and passed to the caller's ButtonListener,
 * and then the window fades out. isDisappear shuts out clicks while the window is hidden or
 * fading, and FinishDisappear deactivates the window once the fade-out ends.
 */
using UnityEngine;

public class WindowConfirmationPara
{
    /// <summary>
    /// Each index picks an entry of the matching UIString array, so it has to be within that
    /// array's range or Show throws.
    /// </summary>
    public int titleIndex;          //标题文字索引
    public int infoIndex;           //中间文字索引
    public int buttonOkIndex;       //Ok按键文字
    public int buttonSelectIndex;   //select按键文字
    public int buttonCancelIndex;   //cancel文字

    /// <summary>
    /// ShowMoney chooses the layout with a currency icon and an amount; priceType and priceNum are
    /// read only in that layout.
    /// </summary>
    public bool ShowMoney = false;  //是否显示钱
    public PriceType priceType = PriceType.Gold;    //钱币种类
    public int priceNum;     //钱币数量


    public delegate void WindowConfirmButtonListen(WindowConfirmationButtons button);
    /// <summary>
    /// Called with the pressed button before the window fades out; it may stay null.
    /// </summary>
    public WindowConfirmButtonListen ButtonListener = null;
}

public class UI_WindowConfirmation : MonoBehaviour {

	public UIButton  buttonClose;
	public UIButton  buttonOK;
	public UIButton  buttonCancel;
	public UIButton  buttonSelect;

	/// <summary>
	/// The suffixed controls are filled when ShowMoney is true, the unsuffixed ones when it is
	/// false.
	/// </summary>
	public UIButton  buttonClose1;
	public UIButton  buttonOK1;
	public UIButton  buttonCancel1;
	public UIButton  buttonSelect1;

	public UILabel   labelOK;	
	public UILabel   labelSelect;
	public UILabel   labelCancel;

	public UILabel   labelOK1;	
	public UILabel   labelSelect1;
	public UILabel   labelCancel1;

	public UISprite  moneySprite;
	public UILabel   moneyLabel;

	public UILabel   labelTitle;
	public UILabel   labelMiddleInfo;

	public UILabel   labelTitle1;
	public UILabel   labelMiddleInfo1;

    public GameObject objectWithMoney;
    public GameObject objectWithoutMoney;

	public TweenAlpha tweenAlpha;
	public UIPanel	  uiPanel;

    //控制树
    private WindowConfirmationPara windowConfirPara;

    void Start()
    {
        UIEventListener.Get(buttonClose.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonClose1.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonOK.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonSelect.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonCancel.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonOK1.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonSelect1.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonCancel1.gameObject).onClick = ButtonOnClicked;
        EventDelegate.Add(tweenAlpha.onFinished, FinishDisappear);
    }

    /// <summary>
    /// 给按键绑定函数
    /// </summary>
    void ButtonOnClicked(GameObject button)
    {
        // isDisappear starts true and is cleared only by PlayAppearAni, so clicks before the first
        // Show or during a fade-out are ignored.
        if (isDisappear)
        {
            return;
        }
        AudioController.GetInstance().PlaySound(AudioName.SFX_button_click);
        // An unmatched sender falls back to close.
        WindowConfirmationButtons whichButton = WindowConfirmationButtons.bt_Close;
        if (button == buttonClose.gameObject || button == buttonClose1.gameObject)           //关闭
        {
            whichButton = WindowConfirmationButtons.bt_Close;
        }
        else if (button == buttonOK.gameObject || button == buttonOK1.gameObject)           //ok
        {
            whichButton = WindowConfirmationButtons.bt_OK;
        }
        else if (button == buttonSelect.gameObject || button == buttonSelect1.gameObject)       //select
        {
            whichButton = WindowConfirmationButtons.bt_Select;
        }
        else if (button == buttonCancel.gameObject || button == buttonCancel1.gameObject)       //cancel
        {
            whichButton = WindowConfirmationButtons.bt_Cancel;
        }

        //执行控制函数
        if (windowConfirPara != null && windowConfirPara.ButtonListener != null)
        {
            windowConfirPara.ButtonListener(whichButton);
        }

        //关闭动画
        PlayDisappearAni();
    }

    /// <summary>
    /// 弹出窗口
    /// </summary>
    /// <param name="showType">显示样式（含关闭按键）</param>
    public void Show(WindowConfirmationShowType showType, WindowConfirmationPara para)
    {
        // The para is kept so the later click handler can reach its listener.
        windowConfirPara = para;
        switch (showType)
        {
            case WindowConfirmationShowType.TwoButtons:
                // Activating the whole hierarchy first undoes anything hidden by an earlier Show,
                // and the unused layout and buttons are then switched off again. TwoButtons drops
                // OK and keeps Select and Cancel.
                gameObject.SetActiveRecursively(true);
                if (windowConfirPara.ShowMoney)
                {
                    objectWithoutMoney.SetActiveRecursively(false);
                    buttonOK1.gameObject.SetActiveRecursively(false);

                    labelTitle1.text = UIString.WindowTitle[windowConfirPara.titleIndex];
                    labelMiddleInfo1.text = UIString.WindowInfo[windowConfirPara.infoIndex];
                    labelSelect1.text = UIString.WindowSelect[windowConfirPara.buttonSelectIndex];
                    labelCancel1.text = UIString.WindowCancel[windowConfirPara.buttonCancelIndex];

                    //钱币初始化
                    switch (windowConfirPara.priceType)
                    {
                        // Exp and unknown types leave the sprite from the previous window.
                        case PriceType.Gold:
                            moneySprite.spriteName = "Coin";
                            break;
                        case PriceType.Diamond:
                            moneySprite.spriteName = "Diamond";
                            break;
                        case PriceType.Exp:
                        default:
                            //Nothing
                            break;
                    }
                    moneyLabel.text = windowConfirPara.priceNum.ToString();
                }
                else
                {
                    objectWithMoney.SetActiveRecursively(false);
                    buttonOK.gameObject.SetActiveRecursively(false);

                    labelTitle.text = UIString.WindowTitle[windowConfirPara.titleIndex];
                    labelMiddleInfo.text = UIString.WindowInfo[windowConfirPara.infoIndex];
                    labelSelect.text = UIString.WindowSelect[windowConfirPara.buttonSelectIndex];
                    labelCancel.text = UIString.WindowCancel[windowConfirPara.buttonCancelIndex];
                }
                break;
            // OneButtons keeps only OK besides close.
            case WindowConfirmationShowType.OneButtons:
                gameObject.SetActiveRecursively(true);
                if (windowConfirPara.ShowMoney)
                {
                    objectWithoutMoney.SetActiveRecursively(false);
                    buttonSelect1.gameObject.SetActiveRecursively(false);
                    buttonCancel1.gameObject.SetActiveRecursively(false);

                    labelTitle1.text = UIString.WindowTitle[windowConfirPara.titleIndex];
                    labelMiddleInfo1.text = UIString.WindowInfo[windowConfirPara.infoIndex];
                    labelOK1.text = UIString.WindowOk[windowConfirPara.buttonOkIndex];

                    //钱币初始化
                    switch (windowConfirPara.priceType)
                    {
                        case PriceType.Gold:
                            moneySprite.spriteName = "Coin";
                            break;
                        case PriceType.Diamond:
                            moneySprite.spriteName = "Diamond";
                            break;
                        case PriceType.Exp:
                        default:
                            //Nothing
                            break;
                    }
                    moneyLabel.text = windowConfirPara.priceNum.ToString();
                }
                else
                {
                    objectWithMoney.SetActiveRecursively(false);
                    buttonSelect.gameObject.SetActiveRecursively(false);
                    buttonCancel.gameObject.SetActiveRecursively(false);

                    labelTitle.text = UIString.WindowTitle[windowConfirPara.titleIndex];
                    labelMiddleInfo.text = UIString.WindowInfo[windowConfirPara.infoIndex];
                    labelOK.text = UIString.WindowOk[windowConfirPara.buttonOkIndex];
                }

                break;
            // NoButtons hides OK, Select and Cancel, which leaves close as the only button.
            case WindowConfirmationShowType.NoButtons:
                gameObject.SetActiveRecursively(true);
                if (windowConfirPara.ShowMoney)
                {
                    objectWithoutMoney.SetActiveRecursively(false);
                    buttonSelect1.gameObject.SetActiveRecursively(false);
                    buttonCancel1.gameObject.SetActiveRecursively(false);
                    buttonOK1.gameObject.SetActiveRecursively(false);

                    labelTitle1.text = UIString.WindowTitle[windowConfirPara.titleIndex];
                    labelMiddleInfo1.text = UIString.WindowInfo[windowConfirPara.infoIndex];

                    //钱币初始化
                    switch (windowConfirPara.priceType)
                    {
                        case PriceType.Gold:
                            moneySprite.spriteName = "Coin";
                            break;
                        case PriceType.Diamond:
                            moneySprite.spriteName = "Diamond";
                            break;
                        case PriceType.Exp:
                        default:
                            //Nothing
                            break;
                    }
                    moneyLabel.text = windowConfirPara.priceNum.ToString();
                }
                else
                {
                    objectWithMoney.SetActiveRecursively(false);
                    buttonSelect.gameObject.SetActiveRecursively(false);
                    buttonCancel.gameObject.SetActiveRecursively(false);
                    buttonOK.gameObject.SetActiveRecursively(false);

                    labelTitle.text = UIString.WindowTitle[windowConfirPara.titleIndex];
                    labelMiddleInfo.text = UIString.WindowInfo[windowConfirPara.infoIndex];
                }
                
                break;
            // Any other showType changes nothing on the window, yet the appear animation below
            // still plays.
            default:
                break;
        }

        //弹出窗口
        PlayAppearAni();
    }

    /// <summary>
    /// Without animation the window is deactivated at once and no fade runs.
    /// </summary>
    public void Hide(bool useAnimation)
    {
        if (useAnimation)
        {
            PlayDisappearAni();
        }
        else
        {
            gameObject.SetActiveRecursively(false);
        }
    }

    void Update()
    {
        // Escape passes through the same isDisappear check as a click on close, so it is ignored
        // during a fade-out.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ButtonOnClicked(buttonClose.gameObject);
        }
    }

    //------------------------动画系统

    private bool isDisappear = true;
    public void PlayDisappearAni()
    {
        // Setting isDisappear before the tween tells FinishDisappear to deactivate the window when
        // the tween ends; alpha is forced to 1 so the reverse fade starts fully visible.
        isDisappear = true;
		tweenAlpha.enabled = true;
		uiPanel.alpha = 1.0f;
        tweenAlpha.PlayReverse();
    }

    public void PlayAppearAni()
    {
        isDisappear = false;
		// The panel starts fully transparent, and PlayForward followed by ResetToBeginning runs
		// the fade from its start each time.
		uiPanel.alpha = 0.00f;
        tweenAlpha.enabled = true;
        tweenAlpha.PlayForward();
        tweenAlpha.ResetToBeginning();
    }

    public void FinishDisappear()
    {
        // Both directions end here; the tween is disabled in either case, and the window
        // deactivates only after a fade-out.
        if (isDisappear)
        {
            tweenAlpha.enabled = false;
            gameObject.SetActiveRecursively(false);
        }
        else
        {
            tweenAlpha.enabled = false;
        }
    }
}
