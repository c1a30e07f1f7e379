/*
 * Plays an explosion sound and spawns each configured part after its delay, at this position
 * raised by the part's yOffset. It then destroys this object half a second after the longest-lived
 * particle part should end.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ExplosionPart {
	public GameObject gameObject;
	public float delay; // time until it's emitted
	public bool hqOnly; // only for high-quality systems
	public float yOffset;
}


public class ExploControl : MonoBehaviour {
	public ExplosionPart[] ambientEmitters;

	public AudioClip exploClip;
	public float volume = 1;
	
	// Use this for initialization
	void Start () {
		var totalDuration = 0.0f;

		if(exploClip)
			UIManager.PlaySound(exploClip, volume);

		for(var i = 0; i < ambientEmitters.Length; i++) {

			StartCoroutine(InstantiateDelayed(ambientEmitters[i]));
			// Parts without a particle emitter do not extend the lifetime.
			if(ambientEmitters[i].gameObject.particleEmitter)
				totalDuration = Mathf.Max(totalDuration, ambientEmitters[i].delay+ambientEmitters[i].gameObject.particleEmitter.maxEnergy);
		}
		
		// A part whose delay exceeds this lifetime never spawns, because its coroutine stops with
		// this object. For example, delays of 0.2 and 1 with maxEnergy 1.5 and 0.4 give max(1.7,
		// 1.4) + 0.5 = 2.2 s.
		Destroy(gameObject, totalDuration+0.5f);
	}
	
	IEnumerator InstantiateDelayed(ExplosionPart go) {
		yield return new WaitForSeconds(go.delay);
		Instantiate(go.gameObject, transform.position+Vector3.up*go.yOffset, Quaternion.identity);
	}
}
