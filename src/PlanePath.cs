using UnityEngine;
using System.Collections;

/// <summary>
/// Base of the enemy flight paths. Sits disabled on a spawn point until CreatePlane enables it;
/// t counts the seconds flown since then.
/// </summary>
public class PlanePath : MonoBehaviour {
	public float moveSpeed;				//flight speed

	protected Transform thisTransform;	//the spawn point this path moves
	protected float t;					//time since the path started

	void OnEnable () {
		t = 0;
	}

	public virtual void Update () {
		if(thisTransform == null){
			thisTransform = transform;
		}
		t += Time.deltaTime;
	}
}
