// Stand-in for the Unity engine: audio (AudioSource). Nothing is heard; a source keeps its play state
// and time, and a non-looping clip ends after its length.
namespace UnityEngine
{
	/// <summary>Plays a blank clip: isPlaying and time advance in real (unscaled) time.</summary>
	public class AudioSource : Behaviour
	{
		/// <summary>Length in seconds of the blank clip.</summary>
		const float ClipLength = 2f;

		float delay;
		bool paused;

		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }
		public float time { get; set; }

		/// <summary>Plays from the start, or resumes after Pause.</summary>
		public void Play()
		{
			if (!paused) time = 0f;
			paused = false;
			delay = 0f;
			isPlaying = true;
		}
		/// <summary>Plays after a delay given in samples at 44100 Hz.</summary>
		public void Play(ulong delay)
		{
			Play();
			this.delay = delay / 44100f;
		}
		public void Stop()
		{
			isPlaying = false;
			paused = false;
			time = 0f;
			delay = 0f;
		}
		public void Pause()
		{
			if (!isPlaying) return;
			isPlaying = false;
			paused = true;
		}

		internal override void EngineTick(float deltaTime)
		{
			if (!isPlaying) return;
			float dt = Time.unscaledDeltaTime;
			if (delay > 0f)
			{
				delay -= dt;
				if (delay > 0f) return;
				dt = -delay;
				delay = 0f;
			}
			time += dt;
			if (time >= ClipLength)
			{
				if (loop) time = Mathf.Repeat(time, ClipLength);
				else Stop();
			}
		}
	}
}
