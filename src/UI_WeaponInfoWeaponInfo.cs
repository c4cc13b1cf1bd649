/*
 * Drives one weapon's detail panel: property labels, a gem sub-panel, a price/lock readout and two
 * equip buttons, with slide and fade tweens for entering and leaving. Both buttons forward their
 * clicks to the parent uiWeaponInfo, which decides what equipping, buying or unlocking means.
 * SetCurrentShowState keeps the last requested show state in currentShowState and reads it to
 * choose between tweening and snapping. SetButtonState and SetCostState take the same
 * EquipButtonState but are separate calls, so callers must pass matching values to keep the
 * buttons and the price readout consistent.
 */
using UnityEngine;

public class UI_WeaponInfoWeaponInfo : MonoBehaviour {
    /// <summary>
    /// Parent panel that receives every equip click from this panel.
    /// </summary>
    public	UI_WeaponInfo		uiWeaponInfo;
    public	UI_WeaponInfoProLabels		uiWeaponPropetiesLabels;
    public UI_WeaponInfoGemEquip uiWeaponGemFusion;

    public GameObject       objectCosts;
    public UISprite         spriteCost;
    public UILabel          labelCost;
    public GameObject       objectLocked;
    public UILabel          labelLocked;
    public UILabel          labelRareGemHints;

    public UIButton         buttonEquip;
    public UISprite         spriteEquip;
    public UIButton         buttonEquip2;              //装备或购买或是解锁
    public UISprite         spriteEquip2;
    public UILabel          labelEquiped2;

 
    public TweenTransform   tweenTransform;
    public TweenAlpha       tweenAlpha;

    /// <summary>
    /// Price label turns green when the current balance covers the price and red otherwise.
    /// </summary>
    Color                   colorCanBuy = new Color(0f, 1f, 0f, 1f);
    Color                   colorCanNotBuy = new Color(1f, 0f, 0f, 1f);
    
    /// <summary>
    /// Holds the previously requested state while SetCurrentShowState runs, because Move_Left and
    /// Move_right check whether the panel was hidden.
    /// </summary>
    WeaponInfoShowState    currentShowState;
    /// <summary>
    /// Set only by SetButtonState; SetCostState's parameter of the same name shadows it and never
    /// updates it.
    /// </summary>
    EquipButtonState        buttonState;

    /// <summary>
    /// Local y positions for objectCosts: LevelNotReach uses CostWithLock because the lock row is
    /// also visible, and ShouldBuy uses CostWithoutLock.
    /// </summary>
    float CostWithLock = 35.5f;
    float CostWithoutLock = 53.96f;

    void Start()
    {
        // Both buttons share one handler and so trigger the same parent action.
        UIEventListener.Get(buttonEquip.gameObject).onClick = ButtonOnClicked;
        UIEventListener.Get(buttonEquip2.gameObject).onClick = ButtonOnClicked;
    }

    /// <summary>
    /// Snaps the panel back to its origin at full opacity, then hands this panel to the gem
    /// sub-panel.
    /// </summary>
    public void     Show()
    {
        tweenTransform.transform.localPosition = Vector3.zero;
        GetComponent<UIWidget>().alpha = 1f;
        uiWeaponGemFusion.Show(this);
    }

    void	ButtonOnClicked(GameObject button)
    {
        if(button == buttonEquip.gameObject || button == buttonEquip2.gameObject)
        {
            uiWeaponInfo.ButtonOnClicked(WeaponInfoButtons.buttonEquip);
        }
    }

    /// <summary>
    /// Forwards the weapon data to both sub-panels; the cost and button visuals are refreshed
    /// separately through SetCostState and SetButtonState.
    /// </summary>
    public void UpdateState(WeaponBase weaponInfo)
    {
        uiWeaponPropetiesLabels.UpdateState(weaponInfo);
        uiWeaponGemFusion.UpdateState(weaponInfo);
    }

    public WeaponInfoShowState GetCurrentShowState()
    {
        return currentShowState;
    }

    /// <summary>
    /// The incoming state is compared against the previous one before it is stored at the end. A
    /// nested call stores Appear first, and the outer call then overwrites it with the requested
    /// state.
    /// </summary>
    public void SetCurrentShowState(WeaponInfoShowState weaponInfoState)
    {
        switch (weaponInfoState)
        {
            case WeaponInfoShowState.Hide_NoWeapon:

                uiWeaponGemFusion.Hide();
                uiWeaponPropetiesLabels.Hide();
                break;

            case WeaponInfoShowState.Move_Left:

                // Calling ResetToBeginning after PlayForward restarts the forward slide from its
                // start values, so repeated Move_Left calls replay the whole slide.
                tweenTransform.enabled = true;
                tweenTransform.PlayForward();
                tweenTransform.ResetToBeginning();

                // After a fade-out the panel is also faded back in, so sliding left never leaves
                // it invisible.
                if (currentShowState == WeaponInfoShowState.Disappear)
                {
                    SetCurrentShowState(WeaponInfoShowState.Appear);
                }
                break;

            case WeaponInfoShowState.Move_right:

                // Coming back from Disappear skips the reverse slide: the panel snaps to its
                // origin and fades in instead.
                if (currentShowState == WeaponInfoShowState.Disappear)
                {
                    ResetPostion();
                    SetCurrentShowState(WeaponInfoShowState.Appear);
                }

                else
                {
                    tweenTransform.enabled = true;
                    tweenTransform.PlayReverse();
                }

                break;

            case WeaponInfoShowState.Disappear:

                // The fade-out only plays while the widget is visibly opaque, so repeated
                // Disappear calls do not replay it. Appear below uses the mirror threshold of
                // 0.99.
                if (GetComponent<UIWidget>().alpha > 0.01f)
                {
                    tweenAlpha.enabled = true;
                    tweenAlpha.PlayForward();
                    tweenAlpha.ResetToBeginning();
                }
                break;

            case WeaponInfoShowState.Appear:

                // Appear always snaps the position to the origin, even when no fade is needed
                // because alpha is already near 1.
                ResetPostion();
                if (GetComponent<UIWidget>().alpha < 0.99f)
                {
                    tweenAlpha.enabled = true;
                    tweenAlpha.PlayReverse();
                }
                break;
        }

        currentShowState = weaponInfoState;
    }

    public	void	EnableButtons()
    {
        buttonEquip.isEnabled = true;
        buttonEquip2.isEnabled = true;
        uiWeaponGemFusion.EnableButtons();
    }

    /// <summary>
    /// Mirrors EnableButtons, including the gem sub-panel's buttons.
    /// </summary>
    public	void	DiableButtons()
    {
        buttonEquip.isEnabled = false;
        buttonEquip2.isEnabled = false;
        uiWeaponGemFusion.DiableButtons();
    }

    /// <summary>
    /// The rare-gem hint is hidden first, and only the Null state with a non-null weapon shows it
    /// again. ShouldBuy and LevelNotReach read weaponInfo's fields, so the weapon must be non-null
    /// for those states.
    /// </summary>
    public  void    SetCostState(WeaponBase weaponInfo, EquipButtonState buttonState)
    {
        Vector3     positionTemp = Vector3.zero;

        labelRareGemHints.gameObject.SetActiveRecursively(false);
        switch (buttonState)
        {
            case EquipButtonState.Equiped:

                objectCosts.SetActiveRecursively(false);
                objectLocked.SetActiveRecursively(false);

                break;

            case EquipButtonState.NotEquiped:

                objectCosts.SetActiveRecursively(false);
                objectLocked.SetActiveRecursively(false);
                break;

            case EquipButtonState.ShouldBuy:

                objectCosts.SetActiveRecursively(true);
                // Only y is replaced; the cost object's x and z stay as laid out.
                positionTemp = objectCosts.transform.localPosition;
                positionTemp.y = CostWithoutLock;
                objectCosts.transform.localPosition = positionTemp;

                objectLocked.SetActiveRecursively(false);               
 

                // A priceType other than Diamond or Gold leaves the sprite, color and text from
                // the previous call unchanged.
                switch (weaponInfo.priceType)
                {
                    case PriceType.Diamond:
                        spriteCost.spriteName = "Diamond";

                        // Affordability uses >=, so a balance of 100 against a price of 100 shows
                        // green.
                        if (GameDataSave.ReadDiamondNumber() >= weaponInfo.price)
                        {
                            labelCost.color = colorCanBuy;
                        }
                        else
                        {
                            labelCost.color = colorCanNotBuy;
                        }

                        labelCost.text = weaponInfo.price.ToString();
                        break;

                    case PriceType.Gold:

                        spriteCost.spriteName = "Coin";

                        if (GameDataSave.ReadGoldNumber() >= weaponInfo.price)
                        {
                            labelCost.color = colorCanBuy;
                        }
                        else
                        {
                            labelCost.color = colorCanNotBuy;
                        }

                        labelCost.text = weaponInfo.price.ToString();
                        break;
                }


                break;

            // Null hides both the cost and the lock readouts.
            case EquipButtonState.Null:

                objectCosts.SetActiveRecursively(false);
                objectLocked.SetActiveRecursively(false);

                if (weaponInfo != null)
                {
                    labelRareGemHints.gameObject.SetActiveRecursively(true);
                }
                break;

            case EquipButtonState.LevelNotReach:

                objectCosts.SetActiveRecursively(true);
                positionTemp = objectCosts.transform.localPosition;
                positionTemp.y = CostWithLock;
                objectCosts.transform.localPosition = positionTemp;

                objectLocked.SetActiveRecursively(true);

                // The lock label shows the weapon's openLevel as a plain number.
                labelLocked.text = weaponInfo.openLevel.ToString();

                switch (weaponInfo.priceType)
                {
                    case PriceType.Diamond:
                        spriteCost.spriteName = "Diamond";

                        if (GameDataSave.ReadDiamondNumber() >= weaponInfo.price)
                        {
                            labelCost.color = colorCanBuy;
                        }
                        else
                        {
                            labelCost.color = colorCanNotBuy;
                        }

                        labelCost.text = weaponInfo.price.ToString();
                        break;

                    case PriceType.Gold:

                        spriteCost.spriteName = "Coin";

                        if (GameDataSave.ReadGoldNumber() >= weaponInfo.price)
                        {
                            labelCost.color = colorCanBuy;
                        }
                        else
                        {
                            labelCost.color = colorCanNotBuy;
                        }

                        labelCost.text = weaponInfo.price.ToString();
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// buttonEquip shows a state-specific icon (choice1 to choice4), while buttonEquip2 shows a
    /// text button. Setting normalSprite along with spriteName keeps the idle sprite consistent
    /// after hover or press, and MakePixelPerfect resizes the icon to its new sprite.
    /// </summary>
    public  void    SetButtonState(EquipButtonState state)
    {
        switch (state)
        {
            case EquipButtonState.Equiped:

                buttonEquip.gameObject.SetActiveRecursively(true);
                spriteEquip.spriteName = "choice1";
                buttonEquip.normalSprite = "choice1";
                spriteEquip.MakePixelPerfect();

                buttonEquip2.gameObject.SetActiveRecursively(true);
                // An equipped weapon gets a gray button, but buttonEquip2 stays enabled and
                // clickable.
                spriteEquip2.spriteName = "button_gray";
                buttonEquip2.normalSprite = "button_gray";
                labelEquiped2.text = "Equipped";

                break;

            case EquipButtonState.NotEquiped:

                buttonEquip.gameObject.SetActiveRecursively(true);
                spriteEquip.spriteName = "choice2";
                buttonEquip.normalSprite = "choice2";
                spriteEquip.MakePixelPerfect();

                buttonEquip2.gameObject.SetActiveRecursively(true);
                spriteEquip2.spriteName = "button";
                buttonEquip2.normalSprite = "button";
                labelEquiped2.text = "Equip";

                break;

            case EquipButtonState.ShouldBuy:

                buttonEquip.gameObject.SetActiveRecursively(true);
                spriteEquip.spriteName = "choice3";
                buttonEquip.normalSprite = "choice3";
                spriteEquip.MakePixelPerfect();

                buttonEquip2.gameObject.SetActiveRecursively(true);
                spriteEquip2.spriteName = "button";
                buttonEquip2.normalSprite = "button";
                labelEquiped2.text = "Buy";

                break;

            case EquipButtonState.Null:

                // With no weapon both buttons are deactivated, so no equip click can reach the
                // parent.
                buttonEquip.gameObject.SetActiveRecursively(false);
                buttonEquip2.gameObject.SetActiveRecursively(false);

                break;

            case EquipButtonState.LevelNotReach:

                buttonEquip.gameObject.SetActiveRecursively(true);
                spriteEquip.spriteName = "choice4";
                buttonEquip.normalSprite = "choice4";
                spriteEquip.MakePixelPerfect();

                buttonEquip2.gameObject.SetActiveRecursively(true);
                spriteEquip2.spriteName = "button";
                buttonEquip2.normalSprite = "button";
                labelEquiped2.text = "Unlock";

                break;
        }

        // The state is recorded even for Null, so GetEquipButtonState reports whatever was last
        // applied.
        buttonState = state;
    }

    public EquipButtonState GetEquipButtonState()
    {
        return buttonState;
    }

    /// <summary>
    /// Maps the flag onto the Disappear or Appear transition, with the same alpha thresholds and
    /// position reset.
    /// </summary>
    public void PlayDisappearAni(bool disappear)
    {
        if (disappear)
        {
            SetCurrentShowState(WeaponInfoShowState.Disappear);
        }
        else
        {
            SetCurrentShowState(WeaponInfoShowState.Appear);
        }
    }

    /// <summary>
    /// Moves only the tweened transform back to the origin and leaves alpha and the running tweens
    /// untouched.
    /// </summary>
    public void ResetPostion()
    {
        tweenTransform.transform.localPosition = Vector3.zero;   
    }
}
