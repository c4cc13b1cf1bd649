/// <summary>
/// Holds current, previous and optional global states of one owner and routes Execute, Enter, Exit
/// and messages to them.
/// </summary>
public class StateMachine<T> {

	private T m_pOwner;
	
	private State<T> m_pCurrentState;
	
	private State<T> m_pPreviousState;
	
	//optional state executed every tick
	private State<T> m_pGlobalState;
	
	public StateMachine(T _owner) {
		
		m_pOwner = _owner;
		m_pCurrentState = null;
		m_pPreviousState = null;
		m_pGlobalState = null;
	}

	public void SetCurrentState(State<T> s) {
		m_pCurrentState = s;
	}
	
	public void SetGlobalState(State<T> s) {
		m_pGlobalState = s;
	}
	
	public void SetPreviousState(State<T> s) {
		m_pPreviousState = s;
	}

	public State<T> GetCurrentState() {
		return m_pCurrentState;
	}

	public State<T> GetGlobalState() {
		return m_pGlobalState;
	}

	public State<T> GetPreState() {
		return m_pPreviousState;
	}

	//call this update to all state every tick of your game
	public void Update() {
		//current global state
		if (m_pGlobalState != null) {
			// The global state runs before the current state on each tick, so anything it changes
			// is seen by the current state in the same tick.
			m_pGlobalState.Execute(m_pOwner);
		}
		//current state
		if (m_pCurrentState != null) {
			m_pCurrentState.Execute( m_pOwner );
		}
	}

	public bool HandleMessage(Telegram telegram) {
		//first see if the current state is valid and that it can handle the message
		if (m_pCurrentState != null && m_pCurrentState.OnMessage(m_pOwner, telegram)) {
			return true;
		}

		//if not, and if a global state has been implemented, send the message to the global state
		if (m_pGlobalState != null && m_pGlobalState.OnMessage(m_pOwner, telegram)) {
			return true;
		}

		return false;
	}

	//初始化状态机到传进来的初始状态
	public void InitState(State<T> newState) {
		//transition to a new state only if need, note that the entry state may be given as null when initializing the state machine
		if (newState != null) {
			m_pCurrentState = newState;
			m_pCurrentState.Enter(m_pOwner);
			m_pPreviousState = null;
		}
		else {
			m_pCurrentState = null;
			m_pPreviousState = null;
		}
	}
	

	//强制当前状态机退出
	//并且将当前状态保存为前一个状态，然后将当前状态设置为空值
	public void ExitState() {
		//store current state as pre state
		m_pPreviousState = m_pCurrentState;

		if (m_pCurrentState != null) {
			m_pCurrentState.Exit(m_pOwner);
		}

		m_pCurrentState = null;
	}

	/// <summary>
	/// 改变当前状态，并且保存之前的状态，以便修改回去
	/// 注意这里不需要传入当前状态，自动代理了
	/// </summary>
	/// <param name="newState">New state.</param>
	public void ChangeState(State<T> newState) {

		// A null target is ignored, leaving the current state and previous state unchanged.
		if (newState == null) 
			return;
		
		//store previous state
		m_pPreviousState = m_pCurrentState;

		//exit the current state
		if (m_pPreviousState != null) {
			// Exit runs on the old state before the new one is assigned and entered, so the old
			// state still sees itself as current during Exit.
			m_pPreviousState.Exit(m_pOwner);
		}
		//change state to current state
		//enter the new state
		m_pCurrentState = newState;
		m_pCurrentState.Enter(m_pOwner);

	}
	
	/// <summary>
	/// 恢复到之前的状态
	/// </summary>
	private void RevertToPreviousState() {
		// Previous becomes the state being left, so two reverts in a row swap back and forth; with
		// no previous state nothing happens.
		ChangeState(m_pPreviousState);
	}
	
	/// <summary>
	/// 判断一个状态是否是当前状态
	/// 	用于确实其他的状态是否跟当前状态相一致
	/// </summary>
	/// <returns><c>true</c>、if in state is currented, <c>false</c> otherwise.</returns>
	public bool IsInState(State<T> state) {
		// Compares references, so a different instance of the same state class is not treated as
		// current.
		if (state == m_pCurrentState)
			return true;
		return false;
	}

	/// <summary>
	/// 判断一个状态是否是前一个状态
	/// 	用于确定过后，状态能否转入到前一个状态去
	/// </summary>
	/// <returns><c>true</c>, if state was preed, <c>false</c> otherwise.</returns>
	/// <param name="state">判断的状体.</param>
	public bool IsPreState(State<T> state) {
		if (m_pPreviousState == state)
			return true;
		return false;
	}
}
