/*
 * Sends a TriggerEnter message to the parent on entry-tagged triggers and destroys itself on
 * exit-tagged ones.
 */
using UnityEngine;
public class Collision : MonoBehaviour {
	void OnTriggerEnter (Collider other){
		if(other.tag == "TriggerEnter"){
			transform.parent.SendMessage("TriggerEnter");
		}
		if (other.tag == "TriggerExit") {
			Destroy(gameObject);
		}
	}
}
