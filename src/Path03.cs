/*
 * Flies forward and pitches for 3.6 seconds after rotateTime; the default −100°/s gives about
 * −360°, a full loop.
 */
using UnityEngine;

public class Path03 : PlanePath {
		
	public float XRotateSpeed = -100;
	public float rotateTime = 4;
	
	public override void Update () {
		base.Update();
		thisTransform.Translate(thisTransform.forward*Time.deltaTime*moveSpeed,Space.World);
		if(t > rotateTime && t < rotateTime+3.6f){
			thisTransform.Rotate(thisTransform.right*Time.deltaTime*XRotateSpeed,Space.World);
		}
	}
}
