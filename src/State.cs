/// <summary>
/// Base for states of an owner of type T. Every hook does nothing, and OnMessage reports messages
/// as unhandled.
/// </summary>
public abstract class State<T> {
	protected State() {}
	
	public virtual void Enter(T owner){}
	
	public virtual void Exit(T owner){}
	
	public virtual void Execute(T owner){}

	public virtual bool OnMessage(T owner, Telegram telegram) {
		return false;
	}

}
