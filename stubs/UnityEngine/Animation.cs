// Stand-in for the Unity engine: legacy animation (Animation, AnimationState, AnimationClip). Clips are blank
// placeholders of a fixed length; states keep time, speed, weight and play state, advanced each frame.
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	/// <summary>What Play and CrossFade stop.</summary>
	public enum PlayMode
	{
		StopSameLayer = 0,
		StopAll = 4
	}

	/// <summary>A blank animation clip: every clip lasts PlaceholderLength seconds at 30 frames a second.</summary>
	public class AnimationClip : Object
	{
		/// <summary>Length in seconds of every placeholder clip.</summary>
		public const float PlaceholderLength = 2f;

		public float length { get { return PlaceholderLength; } }
	}

	/// <summary>Play state of one clip inside an Animation.</summary>
	public class AnimationState
	{
		internal float fadeTarget = 1f;
		internal float fadeRate;
		internal bool stopWhenFaded;

		public string name { get; set; }
		public AnimationClip clip { get; internal set; }
		public bool enabled { get; set; }
		public float speed { get; set; } = 1f;
		public float time { get; set; }
		public float weight { get; set; }
		public float length { get { return clip.length; } }
		public float normalizedTime { get { return time / length; } set { time = value * length; } }

		internal void Stop()
		{
			enabled = false;
			time = 0f;
			fadeRate = 0f;
			stopWhenFaded = false;
		}
	}

	/// <summary>Legacy animation player: named states created on demand, advanced by deltaTime * speed each frame.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		static readonly ConditionalWeakTable<Animation, List<AnimationState>> stateTable = new ConditionalWeakTable<Animation, List<AnimationState>>();

		/// <summary>This component's states, kept by identity so a copy made by Instantiate starts with its own.</summary>
		List<AnimationState> states { get { return stateTable.GetValue(this, a => new List<AnimationState>()); } }

		/// <summary>The state of that name, made with a placeholder clip if new.</summary>
		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState s in states)
					if (s.name == name) return s;
				return AddState(new AnimationClip { name = name }, name);
			}
		}

		AnimationState AddState(AnimationClip c, string name)
		{
			AnimationState s = new AnimationState { name = name, clip = c };
			states.Add(s);
			return s;
		}

		/// <summary>True while any state plays.</summary>
		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in states)
					if (s.enabled) return true;
				return false;
			}
		}

		public bool IsPlaying(string name)
		{
			foreach (AnimationState s in states)
				if (s.name == name) return s.enabled;
			return false;
		}

		public AnimationClip GetClip(string name) { return this[name].clip; }

		/// <summary>Plays the state at full weight at once, stopping the others (all states share one layer, so either
		/// mode stops them all); its time is kept.</summary>
		public bool Play(string animation, PlayMode mode)
		{
			AnimationState target = this[animation];
			foreach (AnimationState s in states)
				if (s != target) s.Stop();
			target.enabled = true;
			target.weight = 1f;
			target.fadeRate = 0f;
			target.stopWhenFaded = false;
			return true;
		}

		/// <summary>Fades the state in over fadeLength and the others (one layer: all of them) out, stopping them once faded.</summary>
		public void CrossFade(string animation, float fadeLength, PlayMode mode)
		{
			if (fadeLength <= 0f) { Play(animation, mode); return; }
			AnimationState target = this[animation];
			foreach (AnimationState s in states)
			{
				if (s == target || !s.enabled) continue;
				FadeTo(s, 0f, fadeLength);
				s.stopWhenFaded = true;
			}
			if (!target.enabled) target.weight = 0f;
			target.enabled = true;
			target.stopWhenFaded = false;
			FadeTo(target, 1f, fadeLength);
		}

		static void FadeTo(AnimationState s, float target, float fadeLength)
		{
			s.fadeTarget = target;
			s.fadeRate = 1f / fadeLength;
		}

		/// <summary>Stops and rewinds every state.</summary>
		public void Stop() { foreach (AnimationState s in states) s.Stop(); }

		public IEnumerator GetEnumerator() { return new List<AnimationState>(states).GetEnumerator(); }

		/// <summary>Advances weights and times of the playing states; a state plays once: it stops (and rewinds) at the
		/// end or, backwards, at 0.</summary>
		internal override void EngineTick(float deltaTime)
		{
			foreach (AnimationState s in new List<AnimationState>(states))
			{
				if (!s.enabled) continue;
				if (s.fadeRate > 0f)
				{
					s.weight = Mathf.MoveTowards(s.weight, s.fadeTarget, s.fadeRate * deltaTime);
					if (s.weight == s.fadeTarget) s.fadeRate = 0f;
					if (s.stopWhenFaded && s.weight <= 0f) { s.Stop(); continue; }
				}
				s.time += deltaTime * s.speed;
				if (s.speed >= 0f ? s.time >= s.length : s.time <= 0f) s.Stop();
			}
		}
	}
}
