/*
 * Holds a game-play controller's shared data and drives it with a state machine. The constructor
 * builds the data object, sets a start state and a global state, and enters the start state right
 * away. After that, MyUpdate ticks the machine each frame and HandleMessage passes telegrams to
 * it.
 */
using UnityEngine;

public class GamePlayingCtrlEntityData
{
	public StateMachine<GamePlayingCtrlEntity> m_pStateMachine;	//状态机
	public State<GamePlayingCtrlEntity> m_dCurrentState;	//当前状态
	public FlexibleTimeRegulator m_TimeRegulator1;
	public GameFinishedStates currentGameFinishedStates; //游戏中当前胜负结果情况
	public WaitingTouchingStates currentWaitingTouchingStates;	//点击等待触屏事件
	public GameRetryStates currentGameRetryStates;	//游戏重玩按钮的动作
	public bool AiWin;

	public GamePlayingCtrlEntityData()
	{
		// Only the time regulator is allocated here; the state machine field stays null until the
		// entity constructor assigns it.
		m_TimeRegulator1 = new FlexibleTimeRegulator();
	}
}
/// <summary>
/// 角色实体
/// </summary>
public class GamePlayingCtrlEntity : MyBaseGameEntity
{
	public GamePlayingCtrl m_dGamePlayingCtrl;
	public GamePlayingCtrlEntityData m_dGamePlayingCtrlEntityData;

	public GamePlayingCtrlEntity (GamePlayingCtrl gamePlayingCtrl)
	{
		m_dGamePlayingCtrlEntityData = new GamePlayingCtrlEntityData ();
		m_dGamePlayingCtrl = gamePlayingCtrl;

		//设置状态机
		m_dGamePlayingCtrlEntityData.m_pStateMachine = new StateMachine<GamePlayingCtrlEntity> (this);	//绑定状态机与角色
		m_dGamePlayingCtrlEntityData.m_pStateMachine.SetCurrentState (GamePlayingCtrlEntityStates.GameStartState.GetInstance ());	// 初始状态
		m_dGamePlayingCtrlEntityData.m_pStateMachine.SetGlobalState (GamePlayingCtrlEntityStates.GlobalGamePlayingCtrlEntityState.GetInstance ());	//全局状态
		// Enter runs on whatever GetCurrentState returns, so the start state must already be set;
		// the global state is set but not entered here.
		m_dGamePlayingCtrlEntityData.m_pStateMachine.GetCurrentState ().Enter (this);	//进入初始状态
	}

	// 在Update()方法中进行状态刷新
	public void MyUpdate ()
	{
		//状态机刷新
		if (m_dGamePlayingCtrlEntityData.m_pStateMachine != null)
		{
			m_dGamePlayingCtrlEntityData.m_pStateMachine.Update ();
		}
	}

	/* MESSAGE HANDLING
	* 
	* 这些方法进行消息处理。 定序策略是
	* 至首先尝试状态的处理程序方法。 如果假
	* 所被退回，散货交接时交给国家消息被处理。
	*/
	public override bool HandleMessage (Telegram msg)
	{
		// The returned flag is the state machine's own result for this telegram.
		return m_dGamePlayingCtrlEntityData.m_pStateMachine.HandleMessage (msg);
	}

	public StateMachine<GamePlayingCtrlEntity> GetFSM ()
	{
		return m_dGamePlayingCtrlEntityData.m_pStateMachine;
	}
}
