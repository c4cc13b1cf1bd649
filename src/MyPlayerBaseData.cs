/*
 * Holds the changing per-fight state of one player. That state covers a property set of its own, a
 * sub state machine owned by the player, timers, flags, the current state of each fighting phase,
 * and the queued normal-attack sequence. Everything is built in the constructor from the Player's
 * stored properties. Building the property set can also overwrite ParamLoader static values, so
 * creating this object affects shared game tuning. Fields the constructor does not set start at
 * their language defaults: false, 0, or the enum's zero value.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 玩家状态数据结构
/// </summary>
public class MyPlayerBaseData
{
    /**********基本属性信息************/
    public PlayerProperties m_dPlayerProperties;
    /// <summary>
    /// Starts at -1 and is not assigned by the constructor.
    /// </summary>
    public int rangeAniCombination = -1;//普攻组合随机种子
    /// <summary>
    /// Created in the constructor with the owning MyPlayerBase as the machine's owner, so its
    /// states act on that player.
    /// </summary>
    public StateMachine<MyPlayerBase> m_pSubMathchine;//executing the custom hurt animation
    
    /**********时间控制变量**********/
    public FlexibleTimeRegulator m_dTimeRegulator1;
    public FlexibleTimeRegulator m_dTimeRegulator2;
    public FlexibleTimeRegulator m_TimeWaitingTime;
    public FlexibleTimeRegulator m_dWaitingToPlayDefend;
    public FlexibleRealTimeRegulator m_dRealTimeRegulator3;
    public FlexibleRealTimeRegulator m_dRealTimeRegulator4;
    public FlexibleRealTimeRegulator m_dRealTimeForTutorial;

    /**********标志变量*************/
    public bool tempFlagTag1;
    public bool tempFlagTag2;
    public bool ShouldAvoidTaunt;
    public bool DefendSuccess;
    public bool ReceiveMessage;
    public bool idleIsAttackMiddle;
    public bool canFinishOutburst;
    public bool shouldFinishedEarlier;
    public int tempNumberTage1;
    public int currentAnimationType;
    public float outburstTempSpeed;//爆发混合中的速率

    /*****************等待用户操作相关*****************/
    public int specialAttackIndexActive;    //当前必杀的animation索引
    public float specialAttackStartTime;   //必杀动画开始播放时间（阶段1）
    public float specialAttackHurtTime;    //受击时刻
    public float specialAttackEndTime;     //必杀动画结束播放时间
    public AnimationParaSpecialAttack specialAttack;//用户照应必杀攻击操作所识别的动作参数
    

    /*****************音频播放控制*****************/
    public float audioPlayTime;//音频播放时间设定
    public AttackType audioAttackType;//播放的音频类型
    public bool audioHasPlay;//是否已经播放过某个音频

    /***************游戏过程状态**************/
    public FingerGestures.SwipeDirection currentSwordDir; //滑动手势方向
    //执行受击运动
    public AttackType currentAttackType;//当前攻击类型状态
    public animation_type currentAniType;//当前动作类型状态（使用动作模块包）
    public MyHurtType hurtType;//防御成功时的受击类型，受伤类型
    public CommonWaitingTouchFightingState.WaitingTouchStates currentWaitingTouchStates;//战斗动作状态切换
    public CommonGameFightingIdle.FightingIdleStates currentFightingIdleStates;//战斗动作状态切换
    public CommonGameFightingNormalAttack.GameFightingAttackStates currentGameFightingAttackStates;//普攻状态
    public CommonGameFightingSpecialAttack.GameFightingSpecialAttackStates currentSpecialAttackStates;//特攻状态
    public CommonGameFightingOutburst.GameFightingOutburstStates currentGameFightingOutburstStates;//爆气状态
    public CommonGameFightingWin.GameFightingWinStates currentGameFightingWinStates;//胜利动画状态
    public StalemateStates currentStalemateStates;//决斗状态
    public GameFightingAttackResult currentGameFightingAttackResult;//攻击状态
    public GameFightingTransitionStates currentTransitionState;//过渡动画的状态
    /// <summary>
    /// The example N1-N2-S shows one entry per step of a combo. All three lists start empty in the
    /// constructor and are filled elsewhere.
    /// </summary>
    public List<animation_type> listAttackAnimation;//正常攻击动作序列（例如：N1-N2-S）
    public List<AnimationKind> listAttackAnimationKind;//正常攻击动作序列（例如：N1-N2-S）
    public List<float> listAttackAniWaitTime;//攻击等待序列
    public FingerGestures.SwipeDirection tempSwipeDirection;//暂时的手势方向
    public float tempSwipeDirectionTime;//暂时的手势方向时间

    #region 特攻状态控制变量
    public float currentSpecialAttackSpeed;//特攻速率
    #endregion

    /// <summary>
    /// Each timer and list gets a fresh instance, so no two players share timing or sequence state.
    /// </summary>
    public MyPlayerBaseData(MyPlayerBase playerBase, Player player, bool isAI)
    {
        // The constructor reads the player's stored property data into a new PlayerProperties. For
        // non-AI data this also writes ParamLoader statics and applies weapon, talent and
        // saved-health values.
        m_dPlayerProperties = new PlayerProperties(player.m_dPlayerData.m_dPlayerProperties);
        m_pSubMathchine = new StateMachine<MyPlayerBase>(playerBase);
        m_dTimeRegulator1 = new FlexibleTimeRegulator();
        m_dTimeRegulator2 = new FlexibleTimeRegulator();
        m_TimeWaitingTime = new FlexibleTimeRegulator();
        m_dWaitingToPlayDefend = new FlexibleTimeRegulator();
        m_dRealTimeRegulator3 = new FlexibleRealTimeRegulator();
        m_dRealTimeRegulator4 = new FlexibleRealTimeRegulator();
        m_dRealTimeForTutorial = new FlexibleRealTimeRegulator();

        listAttackAnimation = new List<animation_type>();
        listAttackAnimationKind = new List<AnimationKind>();
        listAttackAniWaitTime = new List<float>();

        // ShouldAvoidTaunt is the only flag set to true; every other bool keeps its default false.
        ShouldAvoidTaunt = true;
    }
}
