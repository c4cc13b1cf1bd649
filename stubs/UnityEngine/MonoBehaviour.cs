// Stand-in for the Unity engine: MonoBehaviour (coroutines, Invoke) and the reflection-based messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Base class of the game's scripts.</summary>
	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine to its first yield now, then on from frame to frame.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return StartRoutine(routine);
		}

		/// <summary>Starts the named method as a coroutine; a method that is not a coroutine is just called.</summary>
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Messages.Find(GetType(), methodName, value != null);
			if (m == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			return Messages.Call(this, m, value, true) is IEnumerator routine ? StartRoutine(routine) : null;
		}

		Coroutine StartRoutine(IEnumerator routine)
		{
			if (owner == null || owner.isAsset || !owner.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(this, routine);
			EngineHost.coroutines.Add(c);
			c.Advance();
			return c;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in EngineHost.coroutines.Where(c => c.owner == this))
			{
				c.done = true;
			}
		}

		/// <summary>Calls the named method after time seconds (scaled time).</summary>
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }

		/// <summary>Calls the named method after time seconds, then every repeatRate seconds.</summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			EngineHost.invokes.Add(new EngineHost.Invocation { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		}

		public void CancelInvoke() { EngineHost.invokes.RemoveAll(i => i.owner == this); }
	}

	/// <summary>Finds message methods by name at any access level (cached per type) and calls them.</summary>
	internal static class Messages
	{
		static readonly Dictionary<(Type, string, bool), MethodInfo> cache = new Dictionary<(Type, string, bool), MethodInfo>();

		/// <summary>The most derived method of that name taking at most one argument; with an argument, one taking it is preferred.</summary>
		internal static MethodInfo Find(Type type, string name, bool withArgument)
		{
			if (cache.TryGetValue((type, name, withArgument), out MethodInfo found))
			{
				return found;
			}
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.ContainsGenericParameters)
					.OrderBy(m => withArgument ? -m.GetParameters().Length : m.GetParameters().Length).FirstOrDefault();
			}
			cache[(type, name, withArgument)] = found;
			return found;
		}

		/// <summary>Sends a message to one component; true if it has such a method.</summary>
		internal static bool Send(Component c, string name, object argument = null, bool withArgument = false)
		{
			MethodInfo m = Find(c.GetType(), name, withArgument && argument != null);
			if (m == null)
			{
				return false;
			}
			if (Call(c, m, argument, withArgument) is IEnumerator routine && c is MonoBehaviour mb)
			{
				mb.StartCoroutine(routine);
			}
			return true;
		}

		/// <summary>Calls the method; an exception is logged, as Unity logs it and goes on.</summary>
		internal static object Call(Component c, MethodInfo m, object argument, bool withArgument)
		{
			ParameterInfo[] p = m.GetParameters();
			object[] args = p.Length == 0 ? null : new[] { argument ?? (p[0].ParameterType.IsValueType ? Activator.CreateInstance(p[0].ParameterType) : null) };
			try
			{
				return m.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			catch (ArgumentException e)
			{
				Debug.LogException(e);
			}
			return null;
		}
	}
}
