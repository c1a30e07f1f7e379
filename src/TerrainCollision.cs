/*
 * Destroys enemy planes that enter this trigger. A collider named Boss or tagged NpcPlaneTag takes
 * its parent object with it and leaves an optional particle effect.
 */
using UnityEngine;

public class TerrainCollision : MonoBehaviour {
	public GameObject destroyParticle;
	public GameObject destroyParticle1;
	private Transform thisTransform;
	// Use this for initialization
	void Start () {
		thisTransform = transform;
	}
    Ray ray;
    float angle;
    float h;
	public void OnTriggerEnter(Collider other){
        if (other.name == "Boss") {
            if (destroyParticle1) {
                // The boss effect spawns at CountTarget's point rather than at the boss's
                // position.
                Instantiate(destroyParticle1, CountTarget(other.transform), Quaternion.identity);
			}
			Destroy(other.gameObject.transform.parent.gameObject);
        }
        else if (other.tag == "NpcPlaneTag") {
            if (destroyParticle) {
                Instantiate(destroyParticle, other.transform.position, Quaternion.identity);
                }
                Destroy(other.transform.parent.gameObject);
        }
	}
	// Update is called once per frame
	void Update () {
		thisTransform.position += Vector3.up*0;
	}
    /// <summary>
    /// Returns the point on the ray from the game camera through tra that lies 10 units below the
    /// camera. For example, if the ray is 60 degrees off straight down, cos is 0.5 and the point is
    /// 20 units along the ray.
    /// </summary>
    public Vector3 CountTarget(Transform tra) {
        ray = new Ray(UIManager.UIManagerScript.gameCameraTrans.position, tra.position - UIManager.UIManagerScript.gameCameraTrans.position);
        angle = Vector3.Angle(ray.direction, Vector3.down);
        h = 10;
        return ray.GetPoint(h / Mathf.Cos(angle / 180 * Mathf.PI));
    }
}
