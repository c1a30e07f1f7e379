/*
 * Lets the player bomb this target. While the player plane lies on the line from the camera to the
 * target, a progress bar fills over about two seconds, then a bomb flies from the ray hit point to
 * the target and destroys it. RayTest starts or cancels the JinDu countdown each frame, JinDu
 * chains into FaShe, and FaShe ends by disabling the component. Triggers tagged TriggerEnter and
 * TriggerExit switch the component on and off, and OnEnable and OnDisable create and remove a
 * marker object.
 */
using UnityEngine;
using System.Collections;

public class BuildRay : MonoBehaviour {
	public AudioClip audioClip;

	public GameObject jinduBomb;
	public Transform biaoqian;
	public GameObject goldPrefab;
	public GameObject bombPrefab;
	public GameObject effectPrefab;//effectPrefab
	public GameObject smoke02;

	RaycastHit hit;

	public LayerMask layer;
	bool isFaShe;

	Transform pcPlane;

	GameObject ribenqi;

	float time11;
	bool isWait=true;
	float waitTime=2f;
	bool isfirst=true;

	IEnumerator Start(){
		audioClip=UIManager.UIManagerScript.audioClip;
		effectPrefab=UIManager.UIManagerScript.ZhaDanEx;
		yield return new WaitForSeconds(2);
		// The two-second wait above delays this mask and the UI clones; until then RayTest uses
		// the inspector's mask.
		layer=1<<LayerMask.NameToLayer("PCPlane");
		//jinduBomb
		GameObject jinduTemp=GameObject.Find("Panel/Panel/Sprite").transform.FindChild("jinduBomb").gameObject;
		jinduBomb=(GameObject)Instantiate(jinduTemp);
		jinduBomb.transform.parent=jinduTemp.transform.parent;
		jinduBomb.transform.localScale=Vector3.one;

		//biaoqian
		Transform bqTemp=GameObject.Find("Panel/Panel/Sprite").transform.FindChild("HongZha");
		biaoqian=(Transform)Instantiate(bqTemp);
		biaoqian.parent=bqTemp.parent;
		biaoqian.transform.localScale=new Vector3(1,1,1);

	}

	void Update () {
		RayTest();

		if(biaoqian!=null){
			if(enabled){
				Vector3 pos3=Camera.main.WorldToScreenPoint(transform.position);
				pos3.z=0;
				biaoqian.position = UICamera.currentCamera.ScreenToWorldPoint(pos3);
			
				// isWait is true while no countdown runs; after 1.5 s of waiting the "333" child
				// is shown.
				if(isWait){
					biaoqian.gameObject.SetActive(true);
					time11+=Time.deltaTime;
					if(time11>1.5f&&isfirst){
						biaoqian.FindChild("333").gameObject.SetActive(true);
					}
				}else{
					biaoqian.FindChild("111").gameObject.SetActive(false);
					time11=0;
				}
			}
		}




	}
	void RayTest (){//ray test
		// Casts from the camera through this object for up to 230 units, so it reports the player
		// only when the player plane is between camera and target.
		if(PCManager.PCManagerScript.pcState!=PCManager.PCSTATE.deathWait && Physics.Raycast(Camera.main.transform.position,transform.position-Camera.main.transform.position,out hit,230,layer)){//if pc is not death wait
			if(hit.transform.tag=="PCTag"){//if pc
				if(pcPlane==null){
					pcPlane=hit.transform;
				}
				// isFaShe keeps a second countdown from starting while a bomb is in flight.
				if(isWait && !isFaShe){
					StartCoroutine("JinDu");//coroutine
					isWait=false;
				}
			}
		}else{
			StopCoroutine("JinDu");

			if(jinduBomb!=null){
				jinduBomb.SetActive(false);
			}
		
			isWait=true;
		}
	}
	IEnumerator JinDu(){//jinDu
		jinduBomb.SetActive(true);
		// 100 steps of waitTime/100 = 0.02 s give about 2 s; the slider runs from 0 to 0.99 and
		// the bar follows the player plane on screen.
		for(int i =0;i<100;i++){
			Vector3 v3=Camera.main.WorldToScreenPoint(pcPlane.position);
			v3.z=0;
			jinduBomb.transform.position=UICamera.currentCamera.ScreenToWorldPoint(v3);
			jinduBomb.transform.GetComponent<UISlider>().sliderValue=i/100f;
			yield return new WaitForSeconds(waitTime/100);
		}

		StartCoroutine("FaShe");//rocket
	}



	IEnumerator FaShe(){//rocket fire ,track pc
		if((audioClip!=null)&&UIManager.playMusic){
			NGUITools.PlaySound(audioClip,1,1);
		}
		jinduBomb.SetActive(false);
		isFaShe=true;
		// The start point is the latest ray hit on the player plane, read once.
		Vector3 from=hit.point;
		GameObject bomb=(GameObject)Instantiate(bombPrefab,from,Quaternion.identity);

		for(int a = 0;a<70;a++){
			yield return new WaitForSeconds(0.015f);
			// The lerp factor peaks at 69 × 0.014 = 0.966, so the bomb stops just short of the
			// target before it is destroyed.
			bomb.transform.position=Vector3.Lerp(from,transform.position,a*0.014f);
		}

		//bianqian
		Destroy(biaoqian.gameObject);
		//effect
		Vector3 dir=(transform.position-Camera.main.transform.position).normalized;
		Instantiate(effectPrefab,Camera.main.transform.position+dir*60,Quaternion.identity);
		audioClip=UIManager.UIManagerScript.audioClipboom;
		if((audioClip!=null)&&UIManager.playMusic){
			NGUITools.PlaySound(audioClip,1,1);
		}

		Destroy(bomb);//bomb01

		transform.FindChild("Object08").renderer.material.shader= Shader.Find ("Diffuse");
		transform.FindChild("Object08").renderer.material.color=Color.gray;

		Instantiate(smoke02,transform.position,Quaternion.identity);
		for(int i=0;i<10;i++){
			GameObject goldObj=ObjectBuffer.InstantiateObject(goldPrefab, transform.position, Quaternion.identity);
			goldObj.GetComponent<Props>().type=7;
		}


		isFaShe=false;
		Destroy(jinduBomb);
		// Disabling triggers OnDisable, which removes the marker.
		enabled=false;
		biaoqian=null;
	}
	void OnDisable () {
		print("script was removed");
		Destroy(ribenqi);
	}	
	void OnEnable () {//增加刚启用时的脚本反应
		print("script was enabled");	
		ribenqi=(GameObject)Instantiate(UIManager.UIManagerScript.ribenqi,transform.position,Quaternion.identity);
		ribenqi.transform.localScale=Vector3.one*6;
	} 

	void OnTriggerEnter(Collider other) {
		if(other.tag=="TriggerEnter"){
			enabled=true;
		}else if(other.tag=="TriggerExit"){
			enabled=false;
			if(biaoqian!=null){
				Destroy(biaoqian.gameObject);
			}
		}
	}
}
