/*
 * Rolls forward until waitTime, then hovers while rocking ±25°, and from two seconds later also
 * flies on at moveSpeed + 8.
 */
using UnityEngine;

public class Path05 : PlanePath {
		
	public float rotateSpeed;
	public float waitTime = 6.3f;
	
	float a = 25;
	public override void Update () {
		base.Update();
		if(t<waitTime){
			thisTransform.Translate(thisTransform.forward*Time.deltaTime*moveSpeed,Space.World);
			thisTransform.Rotate(thisTransform.forward*Time.deltaTime*rotateSpeed,Space.World);
		}else{
			a+=Time.deltaTime*15;
			// a starts at 25, so rocking begins at 0°; one full swing takes 100/15 ≈ 6.7 s.
			thisTransform.rotation = Quaternion.Euler(thisTransform.eulerAngles.x,thisTransform.eulerAngles.y,Mathf.PingPong(a,50)-25);
		}
		if(t>waitTime+2){
			thisTransform.Translate(thisTransform.forward*Time.deltaTime*(moveSpeed+8),Space.World);
			thisTransform.Rotate(thisTransform.forward*Time.deltaTime*rotateSpeed,Space.World);
		}
	}
}
