// Replacement for War FX's demo controller WFX_Demo: called members only (spawns the chosen effect).
using UnityEngine;

public class WFX_Demo : MonoBehaviour
{
	/// <summary>
	/// The effect prefabs; exampleIndex picks the one spawned.
	/// </summary>

	public GameObject[] ParticleExamples;
	public int exampleIndex;

	/// <summary>
	/// Spawns an active instance of the chosen effect at the origin (keeping the prefab's height)
	/// and returns it; null without prefabs.
	/// </summary>

	public GameObject spawnParticle ()
	{
		if (ParticleExamples == null || ParticleExamples.Length == 0) return null;

		int index = Mathf.Clamp(exampleIndex, 0, ParticleExamples.Length - 1);
		GameObject particles = Instantiate(ParticleExamples[index]) as GameObject;
		particles.transform.position = new Vector3(0f, particles.transform.position.y, 0f);
		particles.SetActive(true);

		for (int i = 0; i < particles.transform.childCount; i++)
		{
			particles.transform.GetChild(i).gameObject.SetActive(true);
		}
		return particles;
	}
}
