/*
 * Tracks hit points for a damageable object. ApplyDamage handles each hit: a surviving hit starts
 * the FlashChange material flash and the ShowBlood coroutine, which shows a half-width copy of the
 * boss health bar above the object for two seconds. A lethal hit stops both coroutines, spawns the
 * explosion, swaps to the dead material and sends "MyDead" with the object's name to messageObj.
 */
using UnityEngine;
using System.Collections;

public class BoxCollision : MonoBehaviour {
		
	public Transform messageObj;									//物理爆炸发送消息对象
	
	public float maxBlood;
	
	public MeshRenderer[] myRender;
	/// <summary>
	/// Indexed 0 normal, 1 flash, 2 dead, so it needs at least three entries.
	/// </summary>
	public Material[] mat;
	
	public FlowerAttribute flower;
	
	public GameObject explosion;
	public Transform explosionPos;
	public GameObject smoke;
	
	[HideInInspector]
	public float currentBlood;
	
	bool isFlash;

	private GameObject thisObj;

	private GameObject bossBlood;
	private float maxBloodnum;
	private GameObject bloodClone;
	private bool isStartCoroutine=false;
	void Start () {
		maxBloodnum=maxBlood;
		bossBlood=GameObject.Find("GameRun(Clone)/Panel/Panel/Sprite").transform.FindChild("BloodBoss").gameObject;
		currentBlood =maxBlood;
		isFlash =false;
		if (explosionPos ==null){
			explosionPos =transform;			
		}
		if (flower ==null){
			flower = transform.GetComponent<FlowerAttribute>();			
		}
		thisObj = gameObject;
	}
	void Update(){
		// Runs every frame while the skill flag is set, so damage grows with frame count; objects
		// moved to layer 0 on death stop taking it.
		if(PCManager.pcSkill){
			if(thisObj.layer == 8){
				ApplyDamage(PCManager.pcSkillDamage);
			}
		}
	}
	IEnumerator ShowBlood (){//显示Boss血量
		if(bossBlood){
			// Example: 30 of 120 hit points fills the bar to 0.25. The position is set once, so
			// the bar stays put during the two seconds.
			bloodClone.transform.FindChild("Sprite1").GetComponent<UISprite>().fillAmount=currentBlood/maxBloodnum;
			Vector3 pos3=Camera.main.WorldToScreenPoint(transform.position);
			pos3.z=0;
			bloodClone.transform.position=UICamera.currentCamera.ScreenToWorldPoint(pos3);
			yield return new WaitForSeconds(2);
			Destroy(bloodClone);
			isStartCoroutine=false;
		}
	}
	
	void ApplyDamage(int damage){//---blood attenuate
		currentBlood-=damage;
		if(currentBlood>0){//if blood <0,dead
			Flash();//flash
			// A display that is still running keeps its bar clone and only restarts the timer; a
			// new clone is made only when none is showing.
			if(isStartCoroutine==true){//如果协同还存在
				StopCoroutine("ShowBlood");
			}
			else {//如果协同不存在
				bloodClone =(GameObject)Instantiate(bossBlood);
				bloodClone.transform.parent=bossBlood.transform.parent;
				// Gives a scale of (0.5, 1, 1), halving the width of the copied bar.
				bloodClone.transform.localScale=Vector3.one-new Vector3(0.5f,0,0);
				bloodClone.SetActive(true);
			}
			isStartCoroutine=true;
			StartCoroutine("ShowBlood");
		}else{//dead
			StopCoroutine("FlashChange");
			StopCoroutine("ShowBlood");
			if(bloodClone!=null){
				Destroy(bloodClone);
			}
			if(explosion){//explode
				Instantiate(explosion,explosionPos.position,Quaternion.identity);
			}
			for(int i = 0;i<myRender.Length;i++){
				myRender[i].material = mat[2];
			}
			gameObject.layer = 0;
			if(flower!=null){
				flower.enabled = false;
			}
			messageObj.SendMessage("MyDead",gameObject.name,SendMessageOptions.RequireReceiver);
		}
	}
	
	void Flash(){//flash
		if(!isFlash){
			isFlash =true;
			StartCoroutine("FlashChange");
		}
	}

	IEnumerator FlashChange(){//red and normal change
		for(int i = 0;i<myRender.Length;i++){
			myRender[i].material = mat[1];
		}
		yield return new WaitForSeconds(.1f);
		for(int i = 0;i<myRender.Length;i++){
			myRender[i].material = mat[0];
		}
		isFlash =false;
	}
}
