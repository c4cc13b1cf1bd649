/*
 * Runs a player character through a generic state machine. The constructor sets the start and
 * global states and enters the start state, Update advances the machine each call, and
 * HandleMessage passes telegrams to it.
 */
using UnityEngine;


public class Players_BlackKnight : MyPlayerBase
{
    //有限状态机
    private StateMachine<Players_BlackKnight> m_pStateMachine;

    public Players_BlackKnight(Player player, bool isAI) : base(isAI, player)
    {
		m_pStateMachine = new StateMachine<Players_BlackKnight>(this);
		
		m_pStateMachine.SetCurrentState(Players_BlackKnightStates.GameStartState.GetInstance());		

		m_pStateMachine.SetGlobalState(Players_BlackKnightStates.GlobalPlayerState.GetInstance());
		// The start state's Enter is called here directly, after the global state has been set.
		m_pStateMachine.GetCurrentState().Enter(this);
    }

    public override void Update()
    {
        if(m_pStateMachine != null)
        {
            m_pStateMachine.Update();
        }
    }

    public override bool HandleMessage(Telegram msg)
    {
        return m_pStateMachine.HandleMessage(msg);
    }

    public StateMachine<Players_BlackKnight> GetFSM()
    {
        return m_pStateMachine;
    }

    public override void DebugFSM()
    {
        Debug.Log(m_pStateMachine.GetCurrentState().ToString());
    }
}
