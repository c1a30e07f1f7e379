/*
 * After createTime seconds, spawns the NPC plane as a child of this spawn point and moves the
 * spawn point under the shared NPC container. It then hands the point's FlowerAttribute and
 * PlanePath to the plane, enables them and removes this component. The spawn point must carry a
 * PlanePath.
 */
using UnityEngine;
using System.Collections;
public class CreatePlane : MonoBehaviour {
	//NPC飞机创建点 组件
	//绑定在每个NPC飞机创建点上

	public Transform planePrefab;		//NPC飞机模型
	public float createTime;			//创建点创建时间
	public PlanePath path;				//创建点-路径
	public FlowerAttribute flower;		//创建点-预制件组件

	IEnumerator Start () {
		Transform thisTransform = transform;
		yield return new WaitForSeconds (createTime);
		Transform obj = Instantiate (planePrefab, thisTransform.position, thisTransform.rotation) as Transform;
		obj.parent = thisTransform;
		thisTransform.parent = UIManager.UIManagerScript.npcPlanes;
		NpcPlane01 npcPlane=obj.GetComponent<NpcPlane01>();
		flower=thisTransform.GetComponent<FlowerAttribute>();
		if (flower != null) {
			flower.bullet = npcPlane.bullet;
			flower.bulletPos = npcPlane.bulletPos;
			npcPlane.flower=flower;
			flower.enabled=true;
		}
		path = thisTransform.GetComponent<PlanePath>();
		npcPlane.path=path;
		path.enabled = true;
		Destroy (this);//创建完成后销毁自身
	}
}
