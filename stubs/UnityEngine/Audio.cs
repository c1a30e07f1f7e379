// Stand-in for UnityEngine.AudioClip, AudioSource and AudioListener (plain engine stand-in; plays no sound, keeps the state).
using System.Collections.Generic;

namespace UnityEngine
{
	public partial class AudioClip : Object
	{
		// Seconds; 0 means unknown, and such a clip plays until stopped.
		public float length;
	}

	public partial class AudioSource : Behaviour
	{
		// Every clip started by Play or PlayOneShot, by name, for the host and the tests to read.
		public static List<string> Played = new List<string>();

		public AudioClip clip;
		public bool loop;
		public float pitch = 1f;
		public bool playOnAwake = true;
		private bool playing;
		private float playStart;

		public bool isPlaying
		{
			get
			{
				if (!playing)
				{
					return false;
				}
				if (!loop && clip != null && clip.length > 0f && Time.realtimeSinceStartup - playStart >= clip.length)
				{
					playing = false;
				}
				return playing;
			}
		}

		public void Play()
		{
			playing = clip != null;
			playStart = Time.realtimeSinceStartup;
			if (clip != null)
			{
				Played.Add(clip.name);
			}
		}

		public void Stop()
		{
			playing = false;
		}

		void OnEnable()
		{
			if (playOnAwake && clip != null)
			{
				Play();
			}
		}

		void OnDisable()
		{
			playing = false;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip != null)
			{
				Played.Add(clip.name);
			}
		}
	}

	public partial class AudioListener : Behaviour
	{
	}
}
