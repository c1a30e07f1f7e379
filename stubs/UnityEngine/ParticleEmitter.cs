// Stand-in for the legacy UnityEngine.ParticleEmitter's emission (plain engine stand-in: particles born at the emitter, moved by their velocity, aged by their energy; brought up to date when read).
namespace UnityEngine
{
	public partial class ParticleEmitter
	{
		public float minEnergy;
		public float minEmission;
		public float maxEmission;
		public Vector3 localVelocity;
		public bool oneShot;

		private int simOwner;
		private float simTime;
		private float emitDebt;
		private bool shotDone;

		// Emission runs on scaled time: oneShot gives one burst of min..max particles, otherwise
		// min..max particles a second while emit is on.
		private void Simulate()
		{
			if (simOwner != GetInstanceID())
			{
				simOwner = GetInstanceID();
				simTime = Time.time;
				emitDebt = 0f;
				shotDone = false;
				live = new Particle[0];
				if (emit && oneShot)
				{
					Burst();
				}
				return;
			}
			float dt = Time.time - simTime;
			if (dt <= 0f)
			{
				return;
			}
			simTime = Time.time;
			System.Collections.Generic.List<Particle> kept = new System.Collections.Generic.List<Particle>();
			foreach (Particle p in live)
			{
				Particle q = p;
				q.energy -= dt;
				q.position += q.velocity * dt;
				if (q.energy > 0f)
				{
					kept.Add(q);
				}
			}
			live = kept.ToArray();
			if (!emit)
			{
				return;
			}
			if (oneShot)
			{
				if (!shotDone)
				{
					Burst();
				}
				return;
			}
			emitDebt += Random.Range(minEmission, maxEmission) * dt;
			while (emitDebt >= 1f)
			{
				emitDebt -= 1f;
				Add();
			}
		}

		private void Burst()
		{
			shotDone = true;
			int n = Mathf.RoundToInt(Random.Range(minEmission, maxEmission));
			for (int i = 0; i < n; i++)
			{
				Add();
			}
		}

		private void Add()
		{
			Particle p = new Particle();
			p.position = transform.position;
			p.velocity = transform.rotation * localVelocity;
			p.energy = Random.Range(minEnergy, maxEnergy);
			Particle[] more = new Particle[live.Length + 1];
			live.CopyTo(more, 0);
			more[live.Length] = p;
			live = more;
		}
	}
}
