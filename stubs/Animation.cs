// Stand-in for the Unity engine's legacy Animation: named clip states whose time runs by their speed in scaled time; clips played are reported.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationState
	{
		/// <summary>The length of a clip that the scene does not name.</summary>
		public const float PlaceholderLength = 1f;
		public string name;
		public float speed = 1;
		public float time;
		public float length = PlaceholderLength;
		public bool enabled;
		public WrapMode wrapMode;

		public float normalizedTime
		{
			get { return length > 0 ? time / length : 0; }
			set { time = value * length; }
		}
	}

	public class Animation : Behaviour, IEnumerable
	{
		public bool playAutomatically = true;
		private List<AnimationState> states = new List<AnimationState>();
		private Queue<string> queued = new Queue<string>();

		public AnimationState this[string name]
		{
			get
			{
				var state = states.FirstOrDefault(s => s.name == name);
				if (state == null) states.Add(state = new AnimationState { name = name });
				return state;
			}
		}

		/// <summary>For the scene: a clip of the given length.</summary>
		public AnimationState AddClip(string name, float length, WrapMode wrapMode = WrapMode.Once)
		{
			var state = this[name];
			state.length = length;
			state.wrapMode = wrapMode;
			return state;
		}

		public bool isPlaying { get { return states.Any(s => s.enabled); } }

		public bool Play(string name)
		{
			foreach (var s in states) if (s.name != name) s.enabled = false;
			queued.Clear();
			this[name].enabled = true;
			Engine.Report("animation: " + gameObject.name + " " + name);
			return true;
		}

		public AnimationState PlayQueued(string name)
		{
			if (isPlaying) queued.Enqueue(name);
			else Play(name);
			return this[name];
		}

		public void Stop()
		{
			foreach (var s in states)
			{
				s.enabled = false;
				s.time = 0;
			}
			queued.Clear();
		}

		public IEnumerator GetEnumerator() { return states.ToList().GetEnumerator(); }

		internal override void CloneState()
		{
			states = states.Select(s => new AnimationState { name = s.name, speed = s.speed, length = s.length, wrapMode = s.wrapMode }).ToList();
			queued = new Queue<string>();
		}

		internal void Advance(float dt)
		{
			bool ended = false;
			foreach (var s in states.Where(s => s.enabled).ToList())
			{
				s.time += dt * s.speed;
				if (s.wrapMode == WrapMode.Loop)
				{
					if (s.length > 0) s.time = Mathf.Repeat(s.time, s.length);
					continue;
				}
				if ((s.speed >= 0 && s.time >= s.length) || (s.speed < 0 && s.time <= 0))
				{
					s.enabled = false;
					s.time = 0;
					ended = true;
				}
			}
			if (ended && !isPlaying && queued.Count > 0) Play(queued.Dequeue());
		}
	}
}
