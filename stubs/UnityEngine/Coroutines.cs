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

	/// <summary>A background operation (level load, unload) a coroutine can wait for.</summary>
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	/// <summary>A running coroutine: a stack of routines (a yielded IEnumerator runs nested) and what it waits for.</summary>
	public sealed class Coroutine : YieldInstruction
	{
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

		/// <summary>Whether it may go on in this frame.</summary>
		internal bool Ready()
		{
			if (done || !Object.Alive(owner))
			{
				return false;
			}
			if (frame == Time.frameCount)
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
