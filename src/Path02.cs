/*
 * Flies forward throughout. While t is between rotateTime and endTime (3 to 7 by default) it rolls
 * and yaws, and its pitch is reset to zero each frame to keep it level.
 */
using UnityEngine;

public class Path02 : PlanePath {
		
	public float ZRotateSpeed = 10;
	public float YRotateSpeed = 55;
	public float rotateTime = 3;
	public float endTime = 7;
	
	public override void Update () {
		base.Update();
		thisTransform.Translate(thisTransform.forward*Time.deltaTime*moveSpeed,Space.World);
		if(t>endTime){
			return;
		}
		if(t>rotateTime){
			thisTransform.Rotate(thisTransform.forward*Time.deltaTime*ZRotateSpeed,Space.World);
			thisTransform.Rotate(-thisTransform.up*Time.deltaTime*YRotateSpeed,Space.World);
			thisTransform.eulerAngles = new Vector3(0,thisTransform.eulerAngles.y,thisTransform.eulerAngles.z);
		}
	}
}
