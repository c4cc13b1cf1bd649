// Stand-in for the Unity engine: the Java bridge (AndroidJavaObject, AndroidJavaClass) and a stand-in for the
// game's Android activity, answering as a device would: no ad ever showing or ready, purchases never succeed.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A Java object reached through the bridge; with no Java here, calls answer nothing unless overridden.</summary>
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string className;

		public AndroidJavaObject(string className) { this.className = className; }

		public void Call(string methodName, params object[] args) { Answer(methodName, args, false); }
		public T Call<T>(string methodName, params object[] args) { return As<T>(Answer(methodName, args, true)); }
		public T GetStatic<T>(string fieldName) { return As<T>(Static(fieldName)); }
		public void Dispose() { }

		/// <summary>The answer to a call (null when none); wantResult tells Call&lt;T&gt; from Call.</summary>
		internal virtual object Answer(string methodName, object[] args, bool wantResult) { return null; }
		internal virtual object Static(string fieldName) { return null; }

		static T As<T>(object value)
		{
			if (value == null) return default(T);
			if (value is T t) return t;
			return (T)Convert.ChangeType(value, typeof(T));
		}
	}

	/// <summary>A Java class; UnityPlayer's static currentActivity is the stand-in activity.</summary>
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		internal override object Static(string fieldName)
		{
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity") return StandInActivity.Instance;
			return null;
		}
	}

	/// <summary>The game's Android activity as a device without ads or billing answers it: server time from this
	/// machine's clock, fetched when billing starts; no ad or fake loading ever showing or ready; a purchase is only logged and never succeeds;
	/// every other call (analytics, notifications, ad and store calls) is logged.</summary>
	class StandInActivity : AndroidJavaObject
	{
		internal static readonly StandInActivity Instance = new StandInActivity();

		StandInActivity() : base("com.unity3d.player.UnityPlayerActivity") { }

		internal override object Answer(string methodName, object[] args, bool wantResult)
		{
			switch (methodName)
			{
				case "GetServeTime": return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
				// Billing's start fetches the server time; the activity then tells BillingManager, as UnitySendMessage does.
				case "internalStartBilling": GameObject.Find("BillingManager")?.SendMessage("HasUpdateSeverTime", "", SendMessageOptions.DontRequireReceiver); break;
				// The time the app has run, in milliseconds.
				case "internalGetLeftTime": return Time.realtimeSinceStartup * 1000f;
				case "isFakeLoadingShowing":
				case "internalIsFullScreenSmallShowing":
				case "internalIsFulScreenSmallReady":
					return false;
			}
			if (wantResult) return null;
			Debug.Log("Android activity: " + methodName + "(" + Describe(args) + ")" + (methodName == "purchase" ? " - no billing here, not purchased" : ""));
			return null;
		}

		static string Describe(object[] args)
		{
			List<string> parts = new List<string>();
			foreach (object a in args ?? new object[0])
			{
				if (a is IEnumerable e && !(a is string))
				{
					List<string> items = new List<string>();
					foreach (object i in e) items.Add(Convert.ToString(i, System.Globalization.CultureInfo.InvariantCulture));
					parts.Add("[" + string.Join(", ", items) + "]");
				}
				else parts.Add(Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture));
			}
			return string.Join(", ", parts);
		}
	}
}
