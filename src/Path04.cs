/*
 * Flies forward. For 1.3 s after rotateTime it speeds up by 5 while pitching and rolling, then
 * eases back to level flight facing yaw YAngle.
 */
using UnityEngine;

public class Path04 : PlanePath {
		
	public float XRotateSpeed = -200;
	public float ZRotateSpeed = 80;
	public float rotateTime = 6.3f;
	public float YAngle = 190;
	float curMoveSpeed;
	public override void Update () {
		base.Update();
		// The speed chosen below applies from the next frame, and it is zero on the first frame.
		thisTransform.Translate(thisTransform.forward*Time.deltaTime*curMoveSpeed,Space.World);
		if(t > rotateTime && t < rotateTime+1.3f){
			curMoveSpeed = moveSpeed + 5;
			thisTransform.Rotate(thisTransform.right*Time.deltaTime*XRotateSpeed,Space.World);
			thisTransform.Rotate(-thisTransform.forward*Time.deltaTime*ZRotateSpeed,Space.World);
		}else if(t > rotateTime+1.3f ){
			curMoveSpeed = moveSpeed;
			thisTransform.rotation = Quaternion.Lerp(thisTransform.rotation , Quaternion.Euler(0,YAngle,0) , Time.deltaTime * 4);
		}else{
			curMoveSpeed = moveSpeed;
		}
	}
}
