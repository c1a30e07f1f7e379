using UnityEngine;
using System.Collections;

/// <summary>
/// Base ground enemy (guns and tanks): health, hit flash, a gun that can turn toward the player,
/// and death with score, explosion, smoke and reward.
/// </summary>
public class Npc : MonoBehaviour {
	public int id;

	public int maxBlood;			//max blood

	public MeshRenderer[] myRender;	//meshRenderer
	public Material[] mat;			//normal, red and dead

	public GameObject explosion;	//explosion effect
	public Transform explosionPos;	//explosion position
	public GameObject smoke;		//smoke left on the wreck
	public GameObject reward;		//reward

	public Transform gunAxis;		//gun turret

	protected GameObject smokeObj;
	protected string state;
	protected Transform thisTransform;

	bool isFlash;
	bool isDead;

	public void Init (){
		if(thisTransform==null){
			thisTransform=transform;
		}
		state = "move";
		if (explosionPos == null) {
			explosionPos = thisTransform;
		}
	}

	/// <summary>
	/// maxBlood is the remaining health and falls with each hit. It flashes and drops only while
	/// above zero.
	/// </summary>
	public void ApplyDamage (int damage){
		if (maxBlood > 0) {
			Flash();
			maxBlood -= damage;
		}
		if (maxBlood <= 0) {
			// Death effects run once. If Init never ran, the hit is ignored and isDead stays
			// false.
			if(isDead || thisTransform == null){
				return;
			}
			isDead = true;
			UIManager.AddEnemy(id);
			// Stopped so the flash can't set mat[0] back over the dead material.
			StopCoroutine("FlashChange");
			UIManager.AddScore(20);
			if (explosion) {
				Instantiate (explosion, explosionPos.position, Quaternion.identity);
			}
			if (smoke) {
				smokeObj = Instantiate (smoke, explosionPos.position, Quaternion.identity) as GameObject;
			}
			if(reward){
				Instantiate(reward,Perspective(thisTransform.position),Quaternion.identity);
			}
			for (int i = 0; i<myRender.Length; i++) {
				myRender [i].material = mat [2];
			}
			FlowerAttribute flower = GetComponentInChildren<FlowerAttribute>();
			if(flower){
				flower.enabled = false;
			}
			state = "dead";
			thisTransform.gameObject.layer = 0;
		}
	}

	public void GunRotate (){//turn the gun toward the player
		Transform pcObj = PCManager.PCManagerScript.pcObj;
		if(gunAxis == null || pcObj == null){
			return;
		}
		Vector3 dir = pcObj.position - gunAxis.position;
		// Flattened so the gun turns only about the vertical axis. A zero direction returns before
		// reaching LookRotation.
		dir.y = 0;
		if(dir == Vector3.zero){
			return;
		}
		gunAxis.rotation = Quaternion.Slerp(gunAxis.rotation, Quaternion.LookRotation(dir), Time.deltaTime * 5);
	}

	float angle;
	Ray ray;
	public Vector3 Perspective(Vector3 targetPos){
		ray=new Ray(UIManager.UIManagerScript.gameCameraTrans.position,targetPos-UIManager.UIManagerScript.gameCameraTrans.position);
		angle = Vector3.Angle(ray.direction,Vector3.down);
		// A distance of 30/cos(angle) puts the point 30 units below the camera on its line of
		// sight. At 60 degrees from straight down, that is 60 units along the ray.
		return ray.GetPoint(30/Mathf.Cos(angle/180*Mathf.PI));
	}

	void Flash (){
		if (!isFlash) {
			isFlash = true;
			StartCoroutine ("FlashChange");
		}
	}

	IEnumerator FlashChange () {
		for (int i = 0; i < myRender.Length; i++) {
			myRender [i].material = mat [1];
		}
		yield return new WaitForSeconds (0.1f);
		for (int i = 0; i<myRender.Length; i++) {
			myRender [i].material = mat [0];
		}
		isFlash = false;
	}
}
