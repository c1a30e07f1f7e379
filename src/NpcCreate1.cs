using UnityEngine;
using System.Collections;
/// <summary>
/// Endless spawner: one plane every 4 seconds from planeList, and from 8 seconds one every 8
/// seconds from planeList1.
/// </summary>
public class NpcCreate1 : MonoBehaviour {
	public Transform[] planeList;
	public Transform[] planeList1;

	private Transform thisTransform;

	IEnumerator Start () {//create a plane that direction in the screen or outside of screen
		yield return new WaitForSeconds (.5f);
		thisTransform = transform;
		InvokeRepeating("CreatePlane",0,4);
		InvokeRepeating("CreatePlane1",8,8);
	}

	void CreatePlane (){//create a new plane
		int index = Random.Range (0, planeList.Length);
		Transform obj = Instantiate (planeList [index]) as Transform;
		obj.parent = thisTransform;
		obj.localPosition = planeList [index].position;
		obj.localRotation = planeList [index].rotation;
	}
	void CreatePlane1 (){//create a new plane
		int index = Random.Range (0, planeList1.Length);
		Transform obj = Instantiate (planeList1 [index]) as Transform;
		obj.parent = thisTransform;
		obj.localPosition = planeList1 [index].position;
		obj.localRotation = planeList1[index].rotation;
	}

}
