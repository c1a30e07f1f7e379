/*
 * Pools instances per prefab. Awake builds each Buffer's inactive copies under a container and
 * maps each prefab to its buffer. InstantiateObject hands out a free copy, positioned and
 * activated, and DestroyBufferObject deactivates it again. Because the fields are static, calls
 * must come after Awake and are served by the last instance that awoke.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Buffer{
	public GameObject prefab;
	public int bufferSize;
	private GameObject[] objects;
	private int index = 0;
	[HideInInspector]
	public GameObject obj;
	[HideInInspector]
	public GameObject objParent;
	public void Init(){
		objects = new GameObject[bufferSize];
		objParent = new GameObject(prefab.name);
		for(int i = 0; i < bufferSize; i++){
			objects[i] = Object.Instantiate(prefab) as GameObject;
			objects[i].transform.parent = objParent.transform;
			objects[i].SetActiveRecursively(false);
		}
	}
	/// <summary>
	/// Scans the ring from index for an inactive copy and leaves index just past it. For example,
	/// with 3 slots, index 1 and only slot 0 free, it checks 1, 2 and 0, returns slot 0 and leaves
	/// index at 1. If every copy is active, it returns a new inactive copy named CanDestroy and
	/// index does not move.
	/// </summary>
	public GameObject GetGameObject(){
		for(int i = 0; i < bufferSize; i++){
			obj = objects[index];
			if(!obj.active){
				break;
			}
			index = (index + 1)%bufferSize;
		}
			if(obj.active){
				obj = Object.Instantiate(prefab) as GameObject;
				obj.SetActiveRecursively(false);
                obj.name = "CanDestroy";
                obj.transform.parent = objParent.transform;
                return obj;
			}
		index = (index + 1)%bufferSize;
		return obj;
	}
}
public class ObjectBuffer : MonoBehaviour {
	static ObjectBuffer objectBuffer;
	public Buffer[] buffer;
	static Transform thisTransform;
    static Hashtable hash = new Hashtable();
	// Use this for initialization
	void Awake () {
		objectBuffer = this;
        thisTransform = transform;
        hash = new Hashtable();
        for (int i = 0; i < buffer.Length; i++)
        {
			buffer[i].Init();
			buffer[i].objParent.transform.parent = thisTransform;
            // Hashtable.Add throws if the same prefab is listed in two buffers.
            hash.Add(buffer[i].prefab, i);
		}
	}
	public static GameObject InstantiateObject(GameObject prefab, Vector3 pos ,Quaternion mRotation){
		GameObject obj = null;
        if (hash.ContainsKey(prefab)) {
			obj = objectBuffer.buffer[(int)hash[prefab]].GetGameObject();
            obj.transform.position = pos;
            obj.transform.rotation = mRotation;
			obj.SetActiveRecursively(true);
        }
        else {
            // An unregistered prefab only gets a log line, and the method returns null.
            print(prefab + " is null");
		}
        return obj;
	}
	public static void DestroyBufferObject(GameObject obj){
        // Only overflow copies carry this name, so they are destroyed, while pooled copies are
        // kept inactive for reuse.
        if (obj.name == "CanDestroy") {
            Destroy(obj);
        }
        else
            obj.SetActiveRecursively(false);
    }
}
