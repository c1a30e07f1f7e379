/*
 * Schedules a scene's enemy spawns. Two coroutines walk the time and time1 delay lists for
 * outward- and inward-facing plane prefabs, and an extra repeating spawner runs when
 * GameRun.isGuideStart is 0. After bossTime the boss appears and pending Invoke calls are
 * cancelled, and a blood pickup is placed three seconds before that.
 */
using UnityEngine;
using System.Collections;
public class NpcCreate : MonoBehaviour {
	//场景NPC出生点管理组件
	//绑定在场景的NPC出生点上
	public Transform boss;			//创建boss模型
	public bool bossPos;			//是否使用boss预制件的位置
	public Transform[] planeList;	//机头朝场外的NPC
	public float[] time;			//NPC创建时间间隔
	
	
	public Transform[] planeList1;	//机头朝场内的NPC
	public float[] time1;			//NPC创建时间间隔
	
	public float bossTime=180f;		//创建boss时间
	
	private Transform thisTransform;//出生点位置
	public GameObject bloodObj;
	
	IEnumerator Start () {
		yield return new WaitForSeconds (.5f);
		thisTransform = transform;
		if (boss) {
			Invoke ("CreateBoss", bossTime);
		}
		if(bloodObj){
			Invoke ("CreateBlood", bossTime-3f);
		}
		StartCoroutine ("CreatePlane");
		if (GameRun.isGuideStart == 0) {
			InvokeRepeating ("CreatPlane2", 3f, 4f);
		}
		StartCoroutine (CreatePlane1());
	}
	
	void CreateBlood(){
		Instantiate(bloodObj,UIManager.UIManagerScript.control.position+new Vector3(0,-30,60),Quaternion.identity);
	}
	
	IEnumerator CreatePlane () {//创建飞机  协同
		yield return new WaitForSeconds (0);
		// Delays add up: time = {2, 3} spawns at about 2 and 5 seconds after this coroutine
		// starts.
		for (int i = 0; i < time.Length; i++) {
			yield return new WaitForSeconds (time [i]);
			int ii = Random.Range (0, planeList.Length);
			Transform obj = Instantiate (planeList [ii]) as Transform;
			obj.parent = thisTransform;
			// The prefab's world position and rotation are reused as local values under the spawn
			// point.
			obj.localPosition = planeList [ii].position;
			obj.localRotation = planeList [ii].rotation;
		}
	}
	void CreatPlane2 (){
		int ii=Random.Range(0,planeList.Length);
		Transform obj=Instantiate(planeList[ii])as Transform;
		obj.parent=thisTransform;
		obj.localPosition=planeList[ii].position;
		obj.localRotation=planeList[ii].rotation;
	}
	IEnumerator CreatePlane1 () {
		yield return new WaitForSeconds (0);
		for (int i = 0; i < time1.Length; i++) {
			yield return new WaitForSeconds (time1 [i]);
			int ii = Random.Range (0, planeList1.Length);
			Transform obj = Instantiate (planeList1 [ii]) as Transform;
			obj.parent = thisTransform;
			obj.localPosition = planeList1 [ii].position;
			obj.localRotation = planeList1 [ii].rotation;
		}
	}
	
	void CreateBoss (){
		CancelInvoke ("CreatePlane2");
		Transform	bossObj=Instantiate (boss) as Transform;
		Vector3 pc=UIManager.UIManagerScript.control.position;
		Vector3 bossPosT=boss.position;
		if(bossPos){
			bossObj.position=bossPosT;
		}else{
			// Otherwise the prefab's z is taken as an offset ahead of the player control's current
			// z.
			bossObj.position=new Vector3(bossPosT.x,bossPosT.y,pc.z+bossPosT.z);
		}
		CancelInvoke ("CreatePlane");
		// Cancels every Invoke on this component; the coroutine spawners are not Invokes and keep
		// running.
		CancelInvoke();
	}
	
}
