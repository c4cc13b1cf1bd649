/*
 * A mutable store of per-player state for MyControlPlayer's state machine: timers, the current
 * sub-state of each behaviour, attack animation tuning and audio bookkeeping. OvertimePara keeps
 * two parallel histories of swipe attacks, with direction and time at matching indices.
 * ClearOvertimePara empties one history and ClearFiveAttackPara empties the other, which the
 * talent charge count reads, so the two can differ in length.
 */
using System.Collections.Generic;
using UnityEngine;

#region overtimePara
public class OvertimePara
{
	public List<FingerGestures.SwipeDirection> listDirections;
	//持续攻击队列
	public List<float> listDirectionTimes;
	//持续攻击方向记录

	public FingerGestures.SwipeDirection currentAttackDir;
	//当前攻击方向
	public bool isOvertimeAttack;
	//是否在进行持续攻击
	public int OvertimeAttackHurt;
	//持续攻击的累积伤害

	public int ContinueAttackForCombo;
	//连击中断，记录连击计数

	public List<FingerGestures.SwipeDirection> listFiveAttackLists;
	//记录前五次攻击方向
	public List<float> listFiveAttackTimes;
	//记录前五次攻击时间
	
	public OvertimePara()
	{
		listDirections = new List<FingerGestures.SwipeDirection>();
		listDirectionTimes = new List<float>();
		listFiveAttackTimes = new List<float>();
		listFiveAttackLists = new List<FingerGestures.SwipeDirection>();
	}
	
	/// <summary>
	/// Appends to all four lists at once, so each direction and time pair sits at the same index.
	/// MyControlPlayer relies on this when it indexes listDirectionTimes with listDirections.Count.
	/// </summary>
	public void AddOneAttack(FingerGestures.SwipeDirection dir,float time)
	{
		listDirections.Add(dir);
		listDirectionTimes.Add(time);
		listFiveAttackLists.Add(dir);
		listFiveAttackTimes.Add(time);
	}
	
	/// <summary>
	/// Clears only the main history and the overtime result; the five-attack lists and
	/// ContinueAttackForCombo keep their values.
	/// </summary>
	public void ClearOvertimePara()
	{
		listDirections.Clear();
		listDirectionTimes.Clear();
		isOvertimeAttack = false;
		OvertimeAttackHurt = 0;
	}
	
	public void ClearFiveAttackPara()
	{
		listFiveAttackTimes.Clear();
		listFiveAttackLists.Clear();
	}
	
	/// <summary>
	/// Resets only the combo count; both attack histories keep their contents.
	/// </summary>
	public void ClearContinueAttackFroCombo()
	{
		ContinueAttackForCombo = 0;
	}
}
#endregion


public class MyControlePlayerData
{
	public Player controlPlayer;//控制的玩家

	public FlexibleTimeRegulator m_TimeRegualor1;//时间调节器
	public FlexibleTimeRegulator m_TimeRegualor2;//计算挂墙时间
	public FlexibleTimeRegulator m_TimeBeHurt;
	public FlexibleTimeRegulator m_TimeWaitingTime;// 等待时间
	public FlexibleRealTimeRegulator m_TimeSlowAttack;// 慢动作攻击时间
	
	public StateMachine<MyControlPlayer> m_pStateMachine;//状态机
	
	public MyControlPlayerStates.SheildParryStates m_sCurrentSheildParryState;//当前格挡状态
	public MyControlPlayerStates.AvoidStates m_sCurrentAvoidStates;//当前避让状态
	public MyControlPlayerStates.OutburstStates currentOutburstStates;//当前蓄力状态
	public StalemateStates currentStalemateStates;//连击相持
	public MyControlPlayerStates.AttackStates currentAttackStates;//当前攻击状态
	public MyControlPlayerStates.MustKillStates currentMustKillStates;//必杀状态
	public GameFightingTransitionStates currentTransitionState;//过渡状态
	public MyControlPlayerStates.FinishStates currentFinishStates;//当前结束状态
	public MyControlPlayerStates.BeinjuredStates currentBeinjuredStates;//当前受伤状态
	public MyControlPlayerStates.WaitingTouchStates currentWaitingStates;//当前等待触屏状态

	/// <summary>
	/// Created in the constructor and never replaced here, so states can hold on to its lists.
	/// </summary>
	public OvertimePara m_dOvertimePara;//持续攻击参数

	/// <summary>
	/// Starts in slow mode; SetCurrentAttackSpeedFast switches both values together.
	/// </summary>
	public float CurrentAttackAniSpeed = ParamLoader.AttackSlowAniSpeed;// 慢动作攻击速度
	public float CurrentAttackAniFinish = ParamLoader.AttackSlowAniFinish;// 慢动作攻击完成度
	public FingerGestures.SwipeDirection currentAttackDir;//当前进行的攻击方向
	public animation_type currentAnimationType;//当前播放动作的类型

	public bool isContinueAttack;//判断当前是否处于连击中
	public bool hasClearPool;//判断当前输入队列是否被清除过

	public bool hasPlayAudio;//判断当前动作是否已播放音效
	public float playAudioTime;//记录音效播放时间
	public AudioName playAudioName;//记录播放音效名称

	//一些临时的变量
	public int tempNumberFlags = 0;//计数

	//为了蓄力工作添加
	public int tempNumberFlags1 = 0;
	/// <summary>
	/// The outburst index fields and isVoidLeft start at 0 and false; nothing in this class changes
	/// them.
	/// </summary>
	public int outburstListIndex = 0;
	public int outburstIndex = 0;
	public bool isVoidLeft = false;
	
	
	// 格挡反击相关
	public bool isSwordDefendSuccess;// true:格挡反击成功;false:格挡反击失败
	public bool CanReactOutburst;//判断剑立防御成功后是否可以反应躲避蓄力攻击
	public animation_type swordDefendSuccessAniType; // 格挡反击的动作类型
	
	/// <summary>
	/// Creates the timers and OvertimePara but leaves controlPlayer and m_pStateMachine null;
	/// MyControlPlayer's constructor fills both.
	/// </summary>
	public MyControlePlayerData()
	{
		m_TimeRegualor1 = new FlexibleTimeRegulator();
		m_TimeRegualor2 = new FlexibleTimeRegulator();
		m_TimeBeHurt = new FlexibleTimeRegulator();
		m_TimeWaitingTime = new FlexibleTimeRegulator();
		m_TimeSlowAttack = new FlexibleRealTimeRegulator();
		m_dOvertimePara = new OvertimePara();
	}
}
