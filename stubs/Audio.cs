// Stand-in for the Unity engine's audio: AudioSource, AudioClip, AudioListener; sounds started, paused, resumed and stopped are reported.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		/// <summary>The length of a clip that the scene does not name.</summary>
		public const float PlaceholderLength = 2f;
		public float length = PlaceholderLength;
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1;
	}

	/// <summary>Plays in unscaled time at its pitch: a sound at pitch 0 stands still.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool loop;
		public bool playOnAwake = true;
		public float time;
		private bool playing;
		private bool paused;
		private float delay = -1;

		public bool isPlaying { get { return playing; } }

		internal void Awake()
		{
			if (clip == null) clip = new AudioClip { name = name };
			if (playOnAwake && enabled) Play();
		}

		internal override void CloneState()
		{
			playing = false;
			paused = false;
			delay = -1;
		}

		public void Play()
		{
			delay = -1;
			paused = false;
			playing = true;
			time = 0;
			Engine.Report("sound: " + name + " started");
		}

		public void PlayDelayed(float seconds)
		{
			if (seconds <= 0) { Play(); return; }
			playing = false;
			paused = false;
			delay = seconds;
		}

		public void Stop()
		{
			if (playing || paused || delay >= 0) Engine.Report("sound: " + name + " stopped");
			playing = false;
			paused = false;
			delay = -1;
		}

		public void Pause()
		{
			if (!playing) return;
			playing = false;
			paused = true;
			Engine.Report("sound: " + name + " paused");
		}

		public void UnPause()
		{
			if (!paused) return;
			paused = false;
			playing = true;
			Engine.Report("sound: " + name + " resumed");
		}

		internal void Advance(float dt)
		{
			if (delay >= 0 && !paused)
			{
				delay -= dt;
				if (delay < 0) Play();
				return;
			}
			if (!playing) return;
			time += dt * Mathf.Abs(pitch);
			if (time < clip.length) return;
			if (loop) time -= clip.length;
			else
			{
				playing = false;
				time = 0;
				Engine.Report("sound: " + name + " ended");
			}
		}
	}
}
