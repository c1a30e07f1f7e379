// Stand-in for UnityEngine.Animation, AnimationState, AnimationClip, AnimationEvent and WrapMode (plain engine stand-in; moves nothing, keeps each clip's play state on scaled time).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Once = 1,
		Loop = 2,
		PingPong = 4,
		Default = 0,
		ClampForever = 8,
		Clamp = 1,
	}

	public partial class AnimationEvent
	{
		public string functionName = string.Empty;
		public float time;
	}

	public partial class AnimationClip : Object
	{
		public float length;
		public WrapMode wrapMode = WrapMode.Default;
		private readonly List<AnimationEvent> eventList = new List<AnimationEvent>();

		public AnimationEvent[] events
		{
			get { return eventList.ToArray(); }
		}

		public void AddEvent(AnimationEvent evt)
		{
			eventList.Add(evt);
		}
	}

	public partial class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1f;
		internal bool playing;
		internal float startTime;
		internal float startOffset;
		internal int playId;

		public float length
		{
			get { return clip != null ? clip.length : 0f; }
		}

		// Seconds into the clip, on scaled time since Play.
		public float time
		{
			// This value has no setter here, unlike Unity, where time can be set. Because speed
			// multiplies all the time since Play, changing speed mid-play also rescales progress
			// already made: speed 1 raised to 2 after one second makes time jump from 1 to 2.
			// Unity applies a new speed only from then on.
			get { return playing ? startOffset + (Time.time - startTime) * speed : startOffset; }
		}

		internal AnimationState Copy()
		{
			return (AnimationState)MemberwiseClone();
		}

		internal bool Loops
		{
			get
			{
				WrapMode mode = clip != null ? clip.wrapMode : WrapMode.Default;
				return mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever;
			}
		}

		internal bool IsPlaying
		{
			get
			{
				if (playing && !Loops && time >= length)
				{
					playing = false;
					startOffset = 0f;
				}
				return playing;
			}
		}
	}

	public partial class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		private List<AnimationState> stateList = new List<AnimationState>();
		private int stateListOwner;

		// A clone of this component gets its own copy of the states.
		private List<AnimationState> states
		{
			get
			{
				if (stateListOwner != GetInstanceID())
				{
					List<AnimationState> copy = new List<AnimationState>();
					foreach (AnimationState state in stateList)
					{
						AnimationState own = (AnimationState)state.Copy();
						own.playing = false;
						own.startOffset = 0f;
						copy.Add(own);
					}
					stateList = copy;
					stateListOwner = GetInstanceID();
				}
				return stateList;
			}
		}

		public AnimationState this[string name]
		{
			get { return FindState(name); }
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState state in states)
				{
					if (state.IsPlaying)
					{
						return true;
					}
				}
				return false;
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState state = FindState(newName);
			if (state == null)
			{
				state = new AnimationState();
				state.name = newName;
				states.Add(state);
			}
			state.clip = clip;
		}

		public bool Play()
		{
			if (clip == null)
			{
				return false;
			}
			AnimationState state = FindState(clip.name);
			if (state == null)
			{
				AddClip(clip, clip.name);
			}
			return Play(clip.name);
		}

		public bool Play(string animation)
		{
			AnimationState state = FindState(animation);
			if (state == null)
			{
				Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState other in states)
			{
				if (other != state)
				{
					StopState(other);
				}
			}
			state.playing = true;
			state.startOffset = 0f;
			state.startTime = Time.time;
			state.playId++;
			StartEvents(state);
			return true;
		}

		public void CrossFade(string animation)
		{
			// This switches at once with no fade, unlike Unity, which blends the clips in and out
			// over a fade length.
			Play(animation);
		}

		public bool IsPlaying(string name)
		{
			AnimationState state = FindState(name);
			return state != null && state.IsPlaying;
		}

		public void Stop()
		{
			foreach (AnimationState state in states)
			{
				StopState(state);
			}
		}

		// Plays the default clip when the component is enabled, as playAutomatically does in Unity.
		void OnEnable()
		{
			if (playAutomatically && clip != null)
			{
				Play();
			}
		}

		void OnDisable()
		{
			Stop();
		}

		private AnimationState FindState(string name)
		{
			foreach (AnimationState state in states)
			{
				if (state.name == name)
				{
					return state;
				}
			}
			return null;
		}

		private static void StopState(AnimationState state)
		{
			state.playing = false;
			state.startOffset = 0f;
			state.playId++;
		}

		// The clip's events are sent to this object when the clip's time passes them, through a
		// coroutine run by a script on the same object (an event needs a script to receive it).
		private void StartEvents(AnimationState state)
		{
			if (state.clip == null || state.clip.events.Length == 0)
			{
				return;
			}
			MonoBehaviour runner = GetComponent<MonoBehaviour>();
			if (runner == null)
			{
				return;
			}
			runner.StartCoroutine(SendEvents(state, state.playId));
		}

		private IEnumerator SendEvents(AnimationState state, int playId)
		{
			AnimationEvent[] events = state.clip.events;
			bool[] sent = new bool[events.Length];
			int cycle = 0;
			while (this != null && state.playId == playId)
			{
				bool stillPlaying = state.IsPlaying;
				float length = state.length;
				float time = state.time;
				if (state.Loops && length > 0f)
				{
					while (time >= (cycle + 1) * length)
					{
						SendDue(events, sent, (cycle + 1) * length, cycle * length);
						cycle++;
						sent = new bool[events.Length];
					}
				}
				SendDue(events, sent, stillPlaying ? time : length, cycle * length);
				if (!stillPlaying || state.playId != playId)
				{
					yield break;
				}
				yield return null;
			}
		}

		private void SendDue(AnimationEvent[] events, bool[] sent, float upTo, float cycleStart)
		{
			for (int i = 0; i < events.Length; i++)
			{
				if (!sent[i] && cycleStart + events[i].time <= upTo)
				{
					sent[i] = true;
					if (this != null)
					{
						// A missing function is skipped silently here, whereas Unity logs an error
						// for an animation event that has no receiver.
						gameObject.SendMessage(events[i].functionName, SendMessageOptions.DontRequireReceiver);
					}
				}
			}
		}
	}
}
