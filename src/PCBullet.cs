using UnityEngine;

/// <summary>
/// The player's shot: hits the enemy (layer 8) that lies along the camera ray through the shot with
/// the plane's attack power, and is removed so it hits only once.
/// </summary>
public class PCBullet : MonoBehaviour {
	Transform _thisTransform;
	RaycastHit hit;
	// Use this for initialization
	void Start () {
		_thisTransform=transform;
	}
	// Update is called once per frame
	void Update () {
		Vector3 cameraPos=UIManager.UIManagerScript.gameCameraTrans.position;
		if(Physics.Raycast(cameraPos,_thisTransform.position-cameraPos,out hit,230F,256)){
			hit.transform.SendMessage("ApplyDamage",PCManager.PCManagerScript.GetFireAtt(),SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
	}
}
