/*
 * Keeps PCManager.pcSkill true from 2 s to 3 s after being enabled, and clears it on disable.
 */
using UnityEngine;

public class Skill02 : MonoBehaviour {

    void OnEnable() {
        Invoke("OnSkill", 2);
        Invoke("OffSkill", 3);
    }

    void OnDisable() {
        PCManager.pcSkill = false;
    }

    void OnSkill() {
        PCManager.pcSkill = true;
    }

    void OffSkill() {
        PCManager.pcSkill = false;
    }
}
