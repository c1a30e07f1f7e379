/*
 * Keeps the shield on the player's plane each frame, after movement, while the plane exists.
 */
using UnityEngine;

public class PlaneShield : MonoBehaviour {

    private Transform thisTrans;

    void Start() {
        thisTrans = transform;
    }

    void LateUpdate() {
        if (PCManager.PCManagerScript.pcObj) {
            thisTrans.position = PCManager.PCManagerScript.pcObj.position;
        }
    }
}
