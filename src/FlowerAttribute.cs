using UnityEngine;
using System.Collections;

/// <summary>
/// Bullet emitter: while enabled, fires bullet from every bulletPos each intervalTime seconds.
/// </summary>
public class FlowerAttribute : MonoBehaviour {
	public GameObject bullet;			//bullet prefab
	public Transform[] bulletPos;		//ejection points
	public float intervalTime = 0.5f;	//seconds between shots

	float time;

	/// <summary>
	/// Reset on enable, so a re-enabled emitter waits a full interval.
	/// </summary>
	void OnEnable () {
		time = 0;
	}

	void Update () {
		// Outside GameRun the timer does not advance.
		if(UIManager.UIManagerScript.uiState != UIManager.UISTATE.GameRun){
			return;
		}
		time += Time.deltaTime;
		if(time >= intervalTime){
			// Reset to zero rather than reduced, so any overshoot past intervalTime is dropped.
			time = 0;
			Fire();
		}
	}

	void Fire () {
		if(bullet == null){
			return;
		}
		// With no positions, one bullet fires from this object.
		if(bulletPos == null || bulletPos.Length == 0){
			Instantiate(bullet, transform.position, transform.rotation);
			return;
		}
		for(int i = 0; i < bulletPos.Length; i++){
			if(bulletPos[i]){
				Instantiate(bullet, bulletPos[i].position, bulletPos[i].rotation);
			}
		}
	}
}
