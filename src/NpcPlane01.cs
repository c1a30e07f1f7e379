/*
 * An enemy plane that flies until 15 s have passed or it dies. On death it either falls while
 * spinning (about 30% of the time) or removes its spawn-point hierarchy at once. The shadow is
 * detached in Start and placed 20 units below the plane in each LateUpdate.
 */
using UnityEngine;
public class NpcPlane01 : NpcPlane {
		
	public Transform shadow;		//shodow
	public Transform[] axi;			//wheel
	
	[HideInInspector]
	public PlanePath path;			//path

	float g;

	
	public GameObject bullet;			//bullet prefab
	
	void Start () {
		Init();
		shadow.parent = null;
	}
	void LateUpdate(){
		if(shadow){
			shadow.rotation = thisTransform.rotation;
			shadow.position = new Vector3(thisTransform.position.x,thisTransform.position.y-20,thisTransform.position.z);
		}
	}
	
	void Update () {
		if(UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun){
			switch(state){
				case "move":
					if(PCManager.pcSkill){
						// Called each frame while the skill flag is set, so damage is 100 per
						// frame.
						ApplyDamage(100);
					}
				for(int i = 0;i<axi.Length;i++){
					axi[i].Rotate(Vector3.forward*Time.deltaTime*800);
				}
				Move();
				break;
				
			case "dead":
				path.enabled = false;
				if(flower){
					flower.enabled = false;
				}

				Destroy(shadow.gameObject);
				if(Random.value<.3f){
					state = "destroy";
				}else{
					state = "destroy1";
				}
				break;
				
			case "destroy":
				Fall();
				break;
				
			case "destroy1":
				Destroy(thisTransform.parent.gameObject);
				if(shadow){
					Destroy(shadow.gameObject);
				}
				break;
			}
		}
	}
	
	void Fall (){
		if(g<10){
			// g grows by one per frame up to 10, so the fall speeds up over the first frames.
			g++;
		}
		thisTransform.Translate( -Vector3.up*g*Time.deltaTime ,Space.World);
		thisTransform.Rotate( thisTransform.forward ,Time.deltaTime*180,Space.World);
		thisTransform.Translate( thisTransform.forward*10*Time.deltaTime ,Space.World);
		thisTransform.Rotate( (Quaternion.Euler(thisTransform.eulerAngles.x,thisTransform.eulerAngles.y,0))*-Vector3.right ,Time.deltaTime*-30,Space.World);
	}

	void  OnTriggerEnter ( Collider other  ){
		if(other.tag == "PCTag"){
			// Both sides take the plane's remaining hit points, e.g. 40, so the plane is left at
			// zero and dies.
			PCManager.PCManagerScript.PCApplyDamage(maxBlood);
			ApplyDamage(maxBlood);
		}
	}
	void Move (){
		t += Time.deltaTime;
		if(t>15){
			state = "destroy1";
		}
	}

}
