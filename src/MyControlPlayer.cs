/*
 * Wraps a Player in a finite state machine and holds helper logic for its states. This covers
 * recognizing three-swipe alternating patterns, timing attacks against animation frames and
 * applying talent bonuses. The constructor builds MyControlePlayerData, installs the global state,
 * and sets and enters the start state; MyUpdate and HandleMessage pass through to that machine.
 * Pattern detection reads the direction and time history in OvertimePara. The timing helpers
 * combine the current clip's length, speed and normalized time from AnimationCtrl with frame data
 * from AnimationParaNormalAttack.
 */
using UnityEngine;

public class MyControlPlayer : MyBaseGameEntity
{
    public MyControlePlayerData m_dMyControlePlayerData;

    public MyControlPlayer(Player _controlPlayer, State<MyControlPlayer> startState)
    {
        m_dMyControlePlayerData = new MyControlePlayerData();

        // 初始化传入玩家之后的状态机
        m_dMyControlePlayerData.m_pStateMachine = new StateMachine<MyControlPlayer>(this);
        // 设置全局状态为玩家一直处于的状态，在MyControlPlayerStates中的GlobalPlayerState
        m_dMyControlePlayerData.m_pStateMachine.SetGlobalState(MyControlPlayerStates.GlobalPlayerState.GetInstance());
        // 设置玩家初始状态为传入的状态
        m_dMyControlePlayerData.m_pStateMachine.SetCurrentState(startState);
        // Enter runs here, before controlPlayer is assigned on the next line, so a start state's
        // Enter cannot use controlPlayer.
        m_dMyControlePlayerData.m_pStateMachine.GetCurrentState().Enter(this);

        m_dMyControlePlayerData.controlPlayer = _controlPlayer;
    }

    public void MyUpdate()
    {
        // 状态机开始逻辑
        if (m_dMyControlePlayerData.m_pStateMachine != null)
        {
            m_dMyControlePlayerData.m_pStateMachine.Update();
        }
    }

    public StateMachine<MyControlPlayer> GetFSM()
    {
        return m_dMyControlePlayerData.m_pStateMachine;
    }

    /// <summary>
    /// Returns false when there is no machine, meaning the message was not handled.
    /// </summary>
    public override bool HandleMessage(Telegram msg)
    {
        if(m_dMyControlePlayerData.m_pStateMachine!=null)
            return m_dMyControlePlayerData.m_pStateMachine.HandleMessage(msg);
        return false;
    }

    /// <summary>
    /// Takes the newest swipe as currentAttackDir, then tries the four alternating patterns in the
    /// order right, left, down, top. The first match sets isOvertimeAttack and stores
    /// GetMyHurtBlood's value for ThreeContinuousHurt.
    /// </summary>
    public bool IsContinueAttacking()
    {
        // Clears the previous result first, so a false return never leaves old overtime damage
        // behind.
        m_dMyControlePlayerData.m_dOvertimePara.isOvertimeAttack = false;
        m_dMyControlePlayerData.m_dOvertimePara.OvertimeAttackHurt = 0;
        if (m_dMyControlePlayerData.m_dOvertimePara.listDirections.Count < 1)
        {
            return false;
        }
        // currentAttackDir is updated even when no pattern matches below.
        m_dMyControlePlayerData.m_dOvertimePara.currentAttackDir = m_dMyControlePlayerData.m_dOvertimePara.listDirections[m_dMyControlePlayerData.m_dOvertimePara.listDirections.Count - 1];
        if (ThreeContinueJudgeRightFirst())
        {
            m_dMyControlePlayerData.m_dOvertimePara.isOvertimeAttack = true;
            m_dMyControlePlayerData.m_dOvertimePara.OvertimeAttackHurt = m_dMyControlePlayerData.controlPlayer.m_player.GetMyHurtBlood(MyHurtType.ThreeContinuousHurt);
            return true;
        }
        if (ThreeContinueJudgeLeftFirst())
        {
            m_dMyControlePlayerData.m_dOvertimePara.isOvertimeAttack = true;
            m_dMyControlePlayerData.m_dOvertimePara.OvertimeAttackHurt = m_dMyControlePlayerData.controlPlayer.m_player.GetMyHurtBlood(MyHurtType.ThreeContinuousHurt);
            return true;
        }
        if (ThreeContinueJudgeDownFirst())
        {
            m_dMyControlePlayerData.m_dOvertimePara.isOvertimeAttack = true;
            m_dMyControlePlayerData.m_dOvertimePara.OvertimeAttackHurt = m_dMyControlePlayerData.controlPlayer.m_player.GetMyHurtBlood(MyHurtType.ThreeContinuousHurt);
            return true;
        }
        if (ThreeContinueJudgeTopFirst())
        {
            m_dMyControlePlayerData.m_dOvertimePara.isOvertimeAttack = true;
            m_dMyControlePlayerData.m_dOvertimePara.OvertimeAttackHurt = m_dMyControlePlayerData.controlPlayer.m_player.GetMyHurtBlood(MyHurtType.ThreeContinuousHurt);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Matches the last three swipes as right, left, right, with each gap no longer than
    /// ParamLoader.ContinueJuedeTimeBetween. For example, with a limit of 0.5, times 1.0, 1.4 and
    /// 1.8 give gaps of 0.4 and pass, while 1.0, 1.6 and 1.8 fail on the first gap of 0.6.
    /// </summary>
    public bool ThreeContinueJudgeRightFirst()
    {
        int length = m_dMyControlePlayerData.m_dOvertimePara.listDirections.Count;
        // The times are indexed with listDirections' length, which relies on AddOneAttack keeping
        // both lists the same size.
        if (length < 3 || m_dMyControlePlayerData.m_dOvertimePara.listDirectionTimes.Count < 3)
        {
            return false;
        }
        if (m_dMyControlePlayerData.m_dOvertimePara.listDirectionTimes[length - 1] -
            m_dMyControlePlayerData.m_dOvertimePara.listDirectionTimes[length - 2] > ParamLoader.ContinueJuedeTimeBetween ||
            m_dMyControlePlayerData.m_dOvertimePara.listDirectionTimes[length - 2] -
            m_dMyControlePlayerData.m_dOvertimePara.listDirectionTimes[length - 3] > ParamLoader.ContinueJuedeTimeBetween)
        {
            return false;
        }
        if (AssistCal.IsAttackingRight(m_dMyControlePlayerData.m_dOvertimePara.listDirections[length - 3]) &&
            AssistCal.IsAttackingLeft(m_dMyControlePlayerData.m_dOvertimePara.listDirections[length - 2]) &&
            AssistCal.IsAttackingRight(m_dMyControlePlayerData.m_dOvertimePara.listDirections[length - 1]))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same timing rule as ThreeContinueJudgeRightFirst, with the pattern left, right, left.
    /// </summary>
    public bool ThreeContinueJudgeLeftFirst()
    {
        int length = m_dMyControlePlayerData.m_dOvertimePara.listDirections.Count;
        if (length < 3 || m_dMyControlePlayerData.m_dOvertimePara.listDirectionTimes.Count < 3)
        {
            return false;
        }
        if (m_dMyControlePlayerData.m_dOvertimePara.listDirectionTimes[length - 1] -
            m_dMyControlePlayerData.m_dOvertimePara.listDirectionTimes[length - 2] > ParamLoader.ContinueJuedeTimeBetween ||
            m_dMyControlePlayerData.m_dOvertimePara.listDirectionTimes[length - 2] -
            m_dMyControlePlayerData.m_dOvertimePara.listDirectionTimes[length - 3] > ParamLoader.ContinueJuedeTimeBetween)
        {
            return false;
        }
        if (AssistCal.IsAttackingLeft(m_dMyControlePlayerData.m_dOvertimePara.listDirections[length - 3]) &&
            AssistCal.IsAttackingRight(m_dMyControlePlayerData.m_dOvertimePara.listDirections[length - 2]) &&
            AssistCal.IsAttackingLeft(m_dMyControlePlayerData.m_dOvertimePara.listDirections[length - 1]))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same timing rule, with the pattern top, down, top.
    /// </summary>
    public bool ThreeContinueJudgeTopFirst()
    {
        int length = m_dMyControlePlayerData.m_dOvertimePara.listDirections.Count;
        if (length < 3 || m_dMyControlePlayerData.m_dOvertimePara.listDirectionTimes.Count < 3)
        {
            return false;
        }
        if (m_dMyControlePlayerData.m_dOvertimePara.listDirectionTimes[length - 1] -
            m_dMyControlePlayerData.m_dOvertimePara.listDirectionTimes[length - 2] > ParamLoader.ContinueJuedeTimeBetween ||
            m_dMyControlePlayerData.m_dOvertimePara.listDirectionTimes[length - 2] -
            m_dMyControlePlayerData.m_dOvertimePara.listDirectionTimes[length - 3] > ParamLoader.ContinueJuedeTimeBetween)
        {
            return false;
        }
        if (AssistCal.IsAttackingTop(m_dMyControlePlayerData.m_dOvertimePara.listDirections[length - 3]) &&
            AssistCal.IsAttackingDown(m_dMyControlePlayerData.m_dOvertimePara.listDirections[length - 2]) &&
            AssistCal.IsAttackingTop(m_dMyControlePlayerData.m_dOvertimePara.listDirections[length - 1]))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same timing rule, with the pattern down, top, down.
    /// </summary>
    public bool ThreeContinueJudgeDownFirst()
    {
        int length = m_dMyControlePlayerData.m_dOvertimePara.listDirections.Count;
        if (length < 3 || m_dMyControlePlayerData.m_dOvertimePara.listDirectionTimes.Count < 3)
        {
            return false;
        }
        if (m_dMyControlePlayerData.m_dOvertimePara.listDirectionTimes[length - 1] -
            m_dMyControlePlayerData.m_dOvertimePara.listDirectionTimes[length - 2] > ParamLoader.ContinueJuedeTimeBetween ||
            m_dMyControlePlayerData.m_dOvertimePara.listDirectionTimes[length - 2] -
            m_dMyControlePlayerData.m_dOvertimePara.listDirectionTimes[length - 3] > ParamLoader.ContinueJuedeTimeBetween)
        {
            return false;
        }
        if (AssistCal.IsAttackingDown(m_dMyControlePlayerData.m_dOvertimePara.listDirections[length - 3]) &&
            AssistCal.IsAttackingTop(m_dMyControlePlayerData.m_dOvertimePara.listDirections[length - 2]) &&
            AssistCal.IsAttackingDown(m_dMyControlePlayerData.m_dOvertimePara.listDirections[length - 1]))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns true only while an attack clip plays and the attack sub-state is
    /// PlayingAttackAniBeforeHurt. swipeDir gets the newest swipe if there is one, otherwise it
    /// keeps the value passed in.
    /// </summary>
    public bool isAttackingAndNotReachHurt(ref FingerGestures.SwipeDirection swipeDir, ref float waitTime)
    {
        if (!(m_dMyControlePlayerData.controlPlayer.animationCtrl.IsPlayAttackAnimation()))
        {
            return false;
        }
        if (m_dMyControlePlayerData.currentAttackStates != MyControlPlayerStates.AttackStates.PlayingAttackAniBeforeHurt)
        {
            return false;
        }
        int number = m_dMyControlePlayerData.m_dOvertimePara.listDirections.Count;
        if (number >= 1)
        {
            swipeDir = m_dMyControlePlayerData.m_dOvertimePara.listDirections[number - 1];
        }
        // The clip's real duration is its length divided by playback speed; for example, a 1.2 s
        // clip at speed 2 lasts 0.6 s.
        float currentlength = m_dMyControlePlayerData.controlPlayer.animationCtrl.GetCurrentAnimationLengthTime() /
                              m_dMyControlePlayerData.controlPlayer.animationCtrl.GetCurrentAnimationSpeed();
        animation_type animationType = m_dMyControlePlayerData.controlPlayer.animationCtrl.GetCurrentAnimationType();
        float hurtFrameNormalize = m_dMyControlePlayerData.controlPlayer.m_player.GetCurrentAnimationHurtNormalizeTime(animationType);
        float animFrameNormalize = m_dMyControlePlayerData.controlPlayer.animationCtrl.GetCurrentAnimationNormalizedTime();
        float advanceReleaseTime = 0.3f;
        // Seconds from now until the hurt frame, minus 0.3 s of lead time. For example, with the
        // hurt frame at 0.6, the current time at 0.2 and 0.6 s of real duration, the result is 0.4
        // × 0.6 − 0.3 = −0.06. The value can therefore be negative near the hurt frame.
        waitTime = ((hurtFrameNormalize - animFrameNormalize) * currentlength - advanceReleaseTime);
        return true;
    }

    /// <summary>
    /// True when the charge talent is on and the five-attack history holds at least
    /// attackChargeNumber swipes. Only ClearFiveAttackPara empties that history.
    /// </summary>
    public bool isTalentContinueAttack()
    {
        return (m_dMyControlePlayerData.controlPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.attackChargeOn &&
            m_dMyControlePlayerData.m_dOvertimePara.listFiveAttackLists.Count >= m_dMyControlePlayerData.controlPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.attackChargeNumber);
    }

    /// <summary>
    /// Adds shieldPointsRecovery, capped at the maximum, and shows the amount gained. For example,
    /// current 8, maximum 10 and recovery 5 add 2 to reach 10. It does nothing when the shield is
    /// already full.
    /// </summary>
    public void AddTalentShieldNumber()
    {
        int addShieldValue = m_dMyControlePlayerData.controlPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.talentAddPara.shieldPointsRecovery;
        int currentShield = m_dMyControlePlayerData.controlPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.ShieldCurrentNumber;
        int maxShield = m_dMyControlePlayerData.controlPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.ShieldNumber;
        if (currentShield >= maxShield)
        {
            return;
        }
        addShieldValue = Mathf.Min(maxShield - currentShield, addShieldValue);
        currentShield = addShieldValue + currentShield;
        m_dMyControlePlayerData.controlPlayer.m_player.m_dMyPlayerBaseData.m_dPlayerProperties.ShieldCurrentNumber = currentShield;
        UI_Manage.GetInstance().uiFightingCreator.ShowUILabel(HintsType.SubShield, addShieldValue);
    }

    /// <summary>
    /// Converts playerAttackHurtTime from frames into seconds of playback. Frames divided by the
    /// clip's frame span give a fraction of the clip, which is multiplied by its length and divided
    /// by its speed. For example, frame 15 of a 30-frame span in a 1.0 s clip at speed 0.5 gives
    /// 0.5 × 1.0 / 0.5 = 1.0 s. Returns -1 for anything but a normal attack.
    /// </summary>
    public float GetCurrentAnimationHurtRealTime()
    {
        AnimationParaBase animationPara = m_dMyControlePlayerData.controlPlayer.animationCtrl.GetCurrentAnimationPara();
        if (animationPara.animationKind != AnimationKind.NormalAttack)
        {
            return -1;
        }
        AnimationParaNormalAttack animationNormalAttackPara = (AnimationParaNormalAttack)animationPara;
        int totalFrameNumber = animationNormalAttackPara.animationEndFrame - animationNormalAttackPara.animationStartFrame;
        float animationLength = m_dMyControlePlayerData.controlPlayer.animationCtrl.GetCurrentAnimationLengthTime();
        float animationSpeed = m_dMyControlePlayerData.controlPlayer.animationCtrl.GetCurrentAnimationSpeed();
        return ((float)animationNormalAttackPara.playerAttackHurtTime/(float)totalFrameNumber*animationLength/animationSpeed);
    }

    /// <summary>
    /// Same conversion as GetCurrentAnimationHurtRealTime, applied to playerEffectStartFrame.
    /// </summary>
    public float GetSwordEffectRealTime()
    {
      AnimationParaBase animationPara = m_dMyControlePlayerData.controlPlayer.animationCtrl.GetCurrentAnimationPara();
      if (animationPara.animationKind != AnimationKind.NormalAttack)
      {
        return -1;
      }
      AnimationParaNormalAttack animationNormalAttackPara = (AnimationParaNormalAttack)animationPara;
      int totalFrameNumber = animationNormalAttackPara.animationEndFrame - animationNormalAttackPara.animationStartFrame;
      float animationLength = m_dMyControlePlayerData.controlPlayer.animationCtrl.GetCurrentAnimationLengthTime();
      float animationSpeed = m_dMyControlePlayerData.controlPlayer.animationCtrl.GetCurrentAnimationSpeed();
      return ((float)animationNormalAttackPara.playerEffectStartFrame / (float)totalFrameNumber * animationLength / animationSpeed);
    }

    /// <summary>
    /// Sets attack speed and finish threshold together, as the fast or slow pair from ParamLoader.
    /// </summary>
    public void SetCurrentAttackSpeedFast(bool fast)
    {
        if (fast)
        {
            m_dMyControlePlayerData.CurrentAttackAniSpeed = ParamLoader.AttackFastAniSpeed;
            m_dMyControlePlayerData.CurrentAttackAniFinish = ParamLoader.AttackFastAniFinish;
        }
        else
        {
            m_dMyControlePlayerData.CurrentAttackAniSpeed = ParamLoader.AttackSlowAniSpeed;
            m_dMyControlePlayerData.CurrentAttackAniFinish = ParamLoader.AttackSlowAniFinish;
        }
    }
}
