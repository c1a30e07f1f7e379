/*
 * Flies straight along its forward axis while rolling at rotateSpeed degrees per second.
 */
using UnityEngine;

public class Path01 : PlanePath {
		
	public float rotateSpeed = 100;
	
	public override void Update () {
		base.Update();
		thisTransform.Translate(thisTransform.forward*Time.deltaTime*moveSpeed,Space.World);
		thisTransform.Rotate(thisTransform.forward*Time.deltaTime*rotateSpeed,Space.World);
	}
}
