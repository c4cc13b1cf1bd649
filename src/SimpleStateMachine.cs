/*
 * Holds an owner and one current state, and each Update runs that state's Execute with the owner.
 * Setting a state calls no Enter or Exit.
 */
using UnityEngine;

public class SimpleStateMachine<T> {
	
	private T m_pOwner;
	
	private State<T> m_pCurrentState;

	
	public SimpleStateMachine(T _owner) {
		
		m_pOwner = _owner;
		m_pCurrentState = null;

	}

	public void SetCurrentState(State<T> s) {

		m_pCurrentState = s;
	}

	public State<T> GetCurrentState() {
		
		return m_pCurrentState;
	}

	public void Update() {
		
		if (m_pCurrentState != null) {
			m_pCurrentState.Execute(m_pOwner);
		}
	}
}
