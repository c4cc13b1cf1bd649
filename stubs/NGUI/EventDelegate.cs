// Stand-in for NGUI: EventDelegate, a callback kept in lists such as a tween's onFinished.
using System.Collections.Generic;

/// <summary>
/// One parameterless callback.
/// </summary>
public class EventDelegate
{
	public delegate void Callback();

	Callback mCallback;

	public EventDelegate(Callback call)
	{
		mCallback = call;
	}

	public void Execute()
	{
		if (mCallback != null)
			mCallback();
	}

	/// <summary>Runs every entry of the list, in order.</summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null)
			return;
		// A copy, so a callback that changes the list does not disturb this run.
		foreach (EventDelegate del in new List<EventDelegate>(list))
			del.Execute();
	}

	/// <summary>Replaces the list's entries with this one callback.</summary>
	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		list.Clear();
		return Add(list, callback);
	}

	/// <summary>Adds the callback unless the list holds it already.</summary>
	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		foreach (EventDelegate del in list)
			if (del.mCallback == callback)
				return del;
		EventDelegate added = new EventDelegate(callback);
		list.Add(added);
		return added;
	}
}
