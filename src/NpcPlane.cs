/*
 * Base class for enemy planes, holding hit points, the hit flash and the death sequence. It counts
 * the plane in UIManager.ScreenNpcNum while it is on screen. Init must run first: it starts a
 * CheckInScreen poll that, once the plane enters the screen, hands over to CheckOutScreen. The
 * inScreen flag guards each decrement, so an increment is undone once, whether by leaving, dying
 * or being destroyed. Subclasses read state, which ApplyDamage sets to "dead".
 */
using UnityEngine;
using System.Collections;

public class NpcPlane : MonoBehaviour {
	public int id;

	public int maxBlood;			//max blood

	public MeshRenderer[] myRender;	//meshRenderer
	public Material[] mat;			//normal and red
	
	public GameObject explosion;	//explosion effect
	public Transform explosionPos;	//explosion position
	public GameObject smoke;		//explosion smoke effect
	
	public Transform[] bulletPos;	//bullet ejection point
	public GameObject reward;		//reward
	[HideInInspector]
	public FlowerAttribute flower;	
	protected GameObject smokeObj;
	
	protected float moveSpeed;
	protected float rotateSpeed;
	protected string state;
	protected float t;
	protected Transform thisTransform;

	bool isFlash;
	bool inScreen;

	public void Init (){//初始化
		if(thisTransform==null){
			thisTransform=transform;	
		}

		state = "move";//飞机状态为飞行中
		if (explosionPos == null) {//爆炸特效位置
			explosionPos = thisTransform;
		}
		
		InvokeRepeating ("CheckInScreen", 1f, .5f);//每0.5秒检查一次NPC是否进去屏幕
	}


	public void OnDestroy (){

		if(inScreen){
			inScreen=false;
			UIManager.ScreenNpcNum--;//如果 NPC飞机在屏幕内那么 在被销毁时屏幕内NPC数减一
		}
	}

	void CheckInScreen (){
		Vector3 pos = UIManager.UIManagerScript.gameCamera.WorldToScreenPoint (thisTransform.position);//NPC飞机转屏幕坐标
		// Once this switches to CheckOutScreen the poll never restarts, so a plane that leaves is
		// not counted again.
		if (pos.x > 0&&pos.x<Screen.width&&pos.y>0&&pos.y<Screen.height) {//如果在屏幕内标记inScreen 并屏幕内NPC数加一
			inScreen = true;
			UIManager.ScreenNpcNum ++;
			CancelInvoke("CheckInScreen");
			InvokeRepeating ("CheckOutScreen",1f,.5f);
		}
	}
	void CheckOutScreen (){
		if(inScreen){
			Vector3 pos = UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position);
			if(pos.x<0||pos.x>Screen.width||pos.y<0||pos.y>Screen.height){
				UIManager.ScreenNpcNum--;
				inScreen=false;
			}
		}
		if(!inScreen){
			CancelInvoke("CheckOutScreen");
		}
	}
	public void ApplyDamage (int damage){

		// Flash and damage apply only while hit points remain; the death branch also runs when
		// they were already zero.
		if (maxBlood > 0) {//if it's blood >0,live
			Flash();//flash
			maxBlood -= damage;
		}
		if (maxBlood <= 0) {//if it's blood is 0,dead
			if(thisTransform){
				// Layer 0 marks a plane that was already killed, so score and kill count are added
				// once.
				if(thisTransform.gameObject.layer==0){
					return;
				}
			}else{
				return;
			}
			UIManager.AddEnemy(id);
			StopCoroutine("FlashChange");
			UIManager.AddScore(20);
			if (explosion) {//explode
				Instantiate (explosion, explosionPos.position, Quaternion.identity);
			}
			if(reward){//if create reward
				Instantiate(reward,Perspective(thisTransform.position),Quaternion.identity);
			}
			for (int i = 0; i<myRender.Length; i++) {
				myRender [i].material = mat [2];
			}
			// Detaches the spawn-point parent from its container, so the plane needs a parent
			// here.
			thisTransform.parent.parent = null;
			state = "dead";//state--dead
			thisTransform.gameObject.layer = 0;//pc不在检测此NPC飞机
			if(inScreen){
				inScreen=false;
				UIManager.ScreenNpcNum --;
			}
		} 
	}

	float angle;
	Ray ray;
	public Vector3 Perspective(Vector3 targetPos){//射向圆投影点
		ray=new Ray(UIManager.UIManagerScript.gameCameraTrans.position,targetPos-UIManager.UIManagerScript.gameCameraTrans.position);

		angle = Vector3.Angle(ray.direction,Vector3.down);//射线方向 和世界朝向下 夹角
		// A distance of 30/cos(angle) is where the ray has dropped 30 units below the camera: at
		// 60° from straight down it is 60 units along the ray.
		return ray.GetPoint(30/Mathf.Cos(angle/180*Mathf.PI));//拿到射线上一点
	}
	
	void Flash (){//flash
		if (!isFlash) {
			isFlash = true;
			StartCoroutine ("FlashChange");
		}
	}
	
	IEnumerator FlashChange () {//red and normal change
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
