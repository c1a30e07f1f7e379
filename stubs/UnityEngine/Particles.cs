// Stand-in for UnityEngine.ParticleSystem and the legacy ParticleEmitter and Particle (plain engine stand-in; the legacy emitter emits and moves particles, ParticleSystem keeps the play state).
using System.Collections.Generic;

namespace UnityEngine
{
	public partial struct Particle
	{
		public Vector3 position;
		public Vector3 velocity;
		public float energy;
	}

	public partial class ParticleEmitter : Component
	{
		public bool emit = true;
		public float maxEnergy;
		private Particle[] live = new Particle[0];

		// Emits as ParticleEmitter.cs says; holds the particles set on it. As in Unity, a particle set with
		// no energy left is removed.
		public Particle[] particles
		{
			get { Simulate(); return (Particle[])live.Clone(); }
			set
			{
				List<Particle> kept = new List<Particle>();
				if (value != null)
				{
					foreach (Particle particle in value)
					{
						if (particle.energy > 0f)
						{
							kept.Add(particle);
						}
					}
				}
				live = kept.ToArray();
			}
		}
	}

	public partial class ParticleSystem : Component
	{
		public float duration = 5f;
		public bool loop = true;
		public float startLifetime = 5f;
		public bool playOnAwake = true;
		private bool playing;
		private float playStart;
		private float stopTime = float.NegativeInfinity;
		[System.NonSerialized]
		private bool active;

		// With playOnAwake, the system plays from when its object is created or enabled.
		internal void SetActive(bool value)
		{
			if (value && !active && playOnAwake)
			{
				playing = true;
				playStart = Time.time;
				stopTime = float.NegativeInfinity;
			}
			active = value;
		}

		public void Play()
		{
			playing = true;
			playStart = Time.time;
		}

		public void Stop()
		{
			if (playing)
			{
				stopTime = Time.time;
			}
			playing = false;
		}

		// Alive while emitting, and afterwards until the last particle's lifetime is over.
		public bool IsAlive(bool withChildren)
		{
			bool alive;
			if (playing)
			{
				alive = loop || Time.time - playStart < duration + startLifetime;
			}
			else
			{
				alive = Time.time - stopTime < startLifetime;
			}
			if (!alive && withChildren)
			{
				foreach (ParticleSystem child in GetComponentsInChildren<ParticleSystem>())
				{
					if (child != this && child.IsAlive(false))
					{
						return true;
					}
				}
			}
			return alive;
		}
	}
}
