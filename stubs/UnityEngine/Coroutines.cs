// Stand-in for the Unity engine: coroutines and what they wait for (YieldInstruction, WaitForSeconds, AsyncOperation...).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Base of the things a coroutine can wait for.</summary>
	public class YieldInstruction {}

	/// <summary>Waits that many seconds of scaled time.</summary>
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Waits until the end of the current frame.</summary>
	public sealed class WaitForEndOfFrame : YieldInstruction {}

	/// <summary>Waits until the next FixedUpdate.</summary>
	public sealed class WaitForFixedUpdate : YieldInstruction {}

	/// <summary>A background operation (level load, unload) a coroutine can wait for.</summary>
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }

		/// <summary>While false, a level load stops at progress 0.9 and does not swap the scene.</summary>
		public bool allowSceneActivation { get; set; } = true;
	}

	/// <summary>A running coroutine: a stack of routines (a yielded IEnumerator runs nested) and what it waits for.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal enum Phase { Frame, Fixed, EndOfFrame }

		internal readonly MonoBehaviour owner;
		internal bool done;
		readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		object waitingFor;
		float resumeAt;
		int frame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}

		/// <summary>Whether it may go on in this phase of the frame.</summary>
		internal bool Ready(Phase phase)
		{
			if (done || !Object.Alive(owner))
			{
				return false;
			}
			if (waitingFor is WaitForEndOfFrame)
			{
				return phase == Phase.EndOfFrame;
			}
			if (frame == Time.frameCount)
			{
				return false;
			}
			if (waitingFor is WaitForFixedUpdate)
			{
				return phase == Phase.Fixed;
			}
			if (phase != Phase.Frame)
			{
				return false;
			}
			if (waitingFor is WaitForSeconds)
			{
				return Time.time >= resumeAt;
			}
			if (waitingFor is AsyncOperation op)
			{
				return op.isDone;
			}
			return !(waitingFor is Coroutine c) || c.done;
		}

		/// <summary>Runs on to the next yield (or the end).</summary>
		internal void Advance()
		{
			frame = Time.frameCount;
			while (stack.Count > 0 && !done)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					break;
				}
				if (!more)
				{
					stack.Pop();
					continue;
				}
				if (top.Current is IEnumerator nested)
				{
					stack.Push(nested);
					continue;
				}
				waitingFor = top.Current;
				if (waitingFor is WaitForSeconds w)
				{
					resumeAt = Time.time + w.seconds;
				}
				return;
			}
			done = true;
		}
	}
}
