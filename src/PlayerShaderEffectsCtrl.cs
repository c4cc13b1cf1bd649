/*
 * Shows and hides the player's hit effects on two separate timers. TurnOnDefiniteTime switches on
 * one effect group (super hit, revival or the sword-hit container), and Update switches it off
 * once timeRegular reports its period has ended. TurnOnMySwordHitEffect and
 * TurnOnMySwordBigHitEffect turn a swipe direction into one of the inspector-assigned effect
 * controllers. Update then runs a small state machine that waits, hides the previous effect, shows
 * and plays the new one, and closes it after a period of 0.5. Awake must run before Update or any
 * TurnOn call, because it creates both regulators and publishes the instance that GetInstance
 * returns.
 */
using UnityEngine;

public class PlayerShaderEffectsCtrl : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so GetInstance returns null until some instance has woken, and returns the
    /// most recent one after that.
    /// </summary>
    static private PlayerShaderEffectsCtrl instance;

    /// <summary>
    /// Drives the automatic switch-off of the group named by currentEffects.
    /// </summary>
    FlexibleTimeRegulator timeRegular;
    /// <summary>
    /// Drives the own-sword effect: first the delay before showing, then the 0.5 period before
    /// closing.
    /// </summary>
    FlexibleTimeRegulator timeRegularForMySword;


    public GameObject objectSwordHitEffects;

    public GameObject objectMySwprdHitEffect;

    /// <summary>
    /// The controller chosen by the previous own-sword request, kept so it can be hidden when the
    /// new one shows. If a direction matches no case, swordHitEffectCtrl keeps its old value, and
    /// both fields then point at the same controller.
    /// </summary>
    SwordHitEffectCtrl previousEffect;
    SwordHitEffectCtrl swordHitEffectCtrl;

    //特效种类：
    #region
    public SwordHitEffectCtrl Attack_Big_Center;
    public SwordHitEffectCtrl Attack_Big_Down;
    public SwordHitEffectCtrl Attack_Big_Left;
    public SwordHitEffectCtrl Attack_Big_Right;

    public SwordHitEffectCtrl Attack_Small_Center;
    public SwordHitEffectCtrl Attack_Small_Down;
    public SwordHitEffectCtrl Attack_Small_Left;
    public SwordHitEffectCtrl Attack_Small_Left_b;
    public SwordHitEffectCtrl Attack_Small_Left_d;
    public SwordHitEffectCtrl Attack_Small_Right;
    public SwordHitEffectCtrl Attack_Small_Right_b;
    public SwordHitEffectCtrl Attack_Small_Right_d;
    public SwordHitEffectCtrl Stab;
    public SwordHitEffectCtrl SuperHit;
    public SwordHitEffectCtrl Revival;

    #endregion

    /// <summary>
    /// Cycles Null, then WaitingToShow (set by the TurnOnMySword methods), then WaitingToClose (set
    /// in Update), then back to Null.
    /// </summary>
    MyHitEffecrStates myHitEffectState;

    public PlayerShaderEffectsCtrl()
    {
    }

    void Awake()
    {
        instance = this;

        timeRegular = new FlexibleTimeRegulator();
        timeRegularForMySword = new FlexibleTimeRegulator();
    }

    /// <summary>
    /// Deactivates this object and all its children, then reactivates only the root. The children
    /// stay hidden while this component stays on an active object.
    /// </summary>
    public void Hide()
    {
        gameObject.SetActiveRecursively(false);
        gameObject.active = true;
    }


    static public PlayerShaderEffectsCtrl GetInstance()
    {
        return instance;
    }

    // Update is called once per frame
    void Update()
    {
        //常规特效消失计时器
        if (timeRegular.IsTimeEnd() == true)
        {
            timeRegular.DisableRegulator();
            // Switches off only the group stored in currentEffects, which is the last one
            // TurnOnDefiniteTime was asked for.
            TurnOnOffEffects(false);
        }

        //我的剑 出现 消失
        switch (myHitEffectState)
        {
            case MyHitEffecrStates.Null:
                break;
            case MyHitEffecrStates.WaitingToShow:
                if (timeRegularForMySword.IsTimeEnd() == true)
                {
                    // Hides the earlier controller in case its close was cut short by a new
                    // request arriving during WaitingToClose.
                    if (previousEffect != null)
                    {
                        previousEffect.gameObject.SetActiveRecursively(false);
                    }

                    // The container is activated on its own, without its children, and only the
                    // chosen child is then activated recursively and played.
                    objectMySwprdHitEffect.active = true;
                    swordHitEffectCtrl.gameObject.SetActiveRecursively(true);
                    swordHitEffectCtrl.Play();
                    // The same regulator is reused for the close delay, so the show delay and the
                    // close delay never run at the same time.
                    timeRegularForMySword.ResetPeriodTime(0.5f);
                    myHitEffectState = MyHitEffecrStates.WaitingToClose;
                }
                break;
            case MyHitEffecrStates.WaitingToClose:
                if (timeRegularForMySword.IsTimeEnd() == true)
                {
                    // Closing deactivates the whole container, which hides whichever child was
                    // played.
                    objectMySwprdHitEffect.gameObject.SetActiveRecursively(false);
                    timeRegularForMySword.DisableRegulator();
                    myHitEffectState = MyHitEffecrStates.Null;
                }
                break;
            default:
                break;
        }
    }

    void TurnOnOffEffects(bool onOff)
    {
        TurnOffEffects(currentEffects, onOff);
    }

    /// <summary>
    /// Despite its name, this sets the group on or off according to onOff. Enum values without a
    /// case are ignored.
    /// </summary>
    public void TurnOffEffects(Effects effect, bool onOff)
    {
        switch (effect)
        {
            case Effects.MustKillEffect:
                SuperHit.gameObject.SetActiveRecursively(onOff);
                break;
            case Effects.SwordHitEffect:
                objectSwordHitEffects.SetActiveRecursively(onOff);
                break;
            case Effects.RevivalEffect:
                Revival.gameObject.SetActiveRecursively(onOff);
                break;
            default:
                break;
        }
    }
    //特效
    Effects currentEffects;

    public void TurnOnDefiniteTime(Effects _currentEffects, float time, Vector3 pos)
    {
        //条件限制
        if (AssistCal.CanPlayOtherFightingEffect() == false)
        {
            return;
        }

        // The previous group is switched off first. Repeating a request for the same group
        // therefore restarts it, because it is inactive again by the time of the check below.
        TurnOnOffEffects(false);

        currentEffects = _currentEffects;

        switch (currentEffects)
        {
            case Effects.MustKillEffect:
                // If the requested group is still active after that step, the method returns
                // before the timer is reset, but currentEffects already names the new group.
                if (SuperHit.gameObject.active == true)
                {
                    return;
                }
                
                TurnOnOffEffects(true);

                SuperHit.Play();

                break;
            case Effects.RevivalEffect:

                if (Revival.gameObject.active == true)
                {
                    return;
                }

                TurnOnOffEffects(true);

                Revival.Play();

                break;
            case Effects.SwordHitEffect:
                if (objectSwordHitEffects.active == true)
                {
                    return;
                }
                // Only the sword-hit container is moved, and it is moved before it is activated.
                objectSwordHitEffects.transform.position = pos;
                TurnOnOffEffects(true);
                break;
            default:
                break;
        }

        // Every request that reaches this line restarts the switch-off period with the given time.
        timeRegular.ResetPeriodTime(time);
    }


    /// <summary>
    /// The eight directions are paired into four big effects, for example UpLeft and Left both give
    /// Attack_Big_Left. Complex gives Stab, and any other value keeps the previous selection.
    /// </summary>
    public void TurnOnMySwordBigHitEffect(float waitTime, FingerGestures.SwipeDirection swordDir)
    {
        //条件限制
        if (AssistCal.CanPlayMySwordEffect() == false)
        {
            return;
        }

        previousEffect = swordHitEffectCtrl;

        switch (swordDir)
        {
            case FingerGestures.SwipeDirection.Left:
            case FingerGestures.SwipeDirection.UpLeft:
                swordHitEffectCtrl = Attack_Big_Left;
                break;
            case FingerGestures.SwipeDirection.Up:
            case FingerGestures.SwipeDirection.UpRight:
                swordHitEffectCtrl = Attack_Big_Center;
                break;
            case FingerGestures.SwipeDirection.Right:
            case FingerGestures.SwipeDirection.DownRight:
                swordHitEffectCtrl = Attack_Big_Right;
                break;
            case FingerGestures.SwipeDirection.Down:
            case FingerGestures.SwipeDirection.DownLeft:
                swordHitEffectCtrl = Attack_Big_Down;
                break;
            case FingerGestures.SwipeDirection.Complex:
                swordHitEffectCtrl = Stab;
                break;
            default:
                break;
        }
        
        // A new call restarts the wait and replaces any pending selection. This also applies
        // during WaitingToClose, which sends the state back to WaitingToShow.
        timeRegularForMySword.ResetPeriodTime(waitTime);
        myHitEffectState = MyHitEffecrStates.WaitingToShow;
    }

    /// <summary>
    /// Each direction has its own small effect, for example Left gives Attack_Small_Left_d and
    /// UpLeft gives Attack_Small_Left. Complex also gives Stab.
    /// </summary>
    public void TurnOnMySwordHitEffect(float waitTime, FingerGestures.SwipeDirection swordDir)
    {
        //条件限制
        if (AssistCal.CanPlayMySwordEffect() == false)
        {
            return;
        }

        previousEffect = swordHitEffectCtrl;

        switch(swordDir)
        {
            case FingerGestures.SwipeDirection.Left:
                swordHitEffectCtrl = Attack_Small_Left_d;
                break;
            case FingerGestures.SwipeDirection.UpLeft:
                swordHitEffectCtrl = Attack_Small_Left;
                break;
            case FingerGestures.SwipeDirection.Up:
                swordHitEffectCtrl = Attack_Small_Center;
                break;
            case FingerGestures.SwipeDirection.UpRight:
                swordHitEffectCtrl = Attack_Small_Right;
                break;           
            case FingerGestures.SwipeDirection.Right:
                swordHitEffectCtrl = Attack_Small_Right_d;
                break;
            case FingerGestures.SwipeDirection.DownRight:
                swordHitEffectCtrl = Attack_Small_Right_b;
                break;
            case FingerGestures.SwipeDirection.Down:
                swordHitEffectCtrl = Attack_Small_Down;
                break;
            case FingerGestures.SwipeDirection.DownLeft:
                swordHitEffectCtrl = Attack_Small_Left_b;
                break;
            case FingerGestures.SwipeDirection.Complex:
                swordHitEffectCtrl = Stab;
                break;
            default:
                break;
        }

        timeRegularForMySword.ResetPeriodTime(waitTime);
        myHitEffectState = MyHitEffecrStates.WaitingToShow;
    }

    /// <summary>
    /// Cancels a pending show or close at once and hides the container without waiting for either
    /// timer.
    /// </summary>
    public void TurnOffMySwordHitEffect()
    {
        objectMySwprdHitEffect.SetActiveRecursively(false);
        timeRegularForMySword.DisableRegulator();
        myHitEffectState = MyHitEffecrStates.Null;
    }


}
