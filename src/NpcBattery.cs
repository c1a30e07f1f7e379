/*
 * Runs a gun turret enemy built on Npc. While in the move state it turns its gun, either tracking
 * the player or spinning at a fixed rate. Touching a TriggerExit trigger removes the turret
 * together with its smoke object.
 */
using UnityEngine;

public class NpcBattery : Npc {
    public float thisAngle = 150;
    public bool isLookPC;

    void Start() {
        Init();
    }

    void Update() {
        if (UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun) {
            switch(state) {
                case "move"://表示是否有追踪的炮台
                    if (PCManager.pcSkill) {
                        // While the skill stays active, 100 damage is applied every frame.
                        ApplyDamage(100);
                    }
                    if (isLookPC) {
                        GunRotate();
                    }
                    else {
                        // thisAngle is a rate in degrees per second, 150 by default.
                        gunAxis.Rotate(Vector3.up * Time.deltaTime * thisAngle);
                    }
                    break;
                case "dead":
                    // The turret stays in waitDestroy until the exit trigger sets destroy.
                    state = "waitDestroy";
                    break;
                case "destroy":
                    if (smokeObj) {
                        Destroy(smokeObj);
                    }
                    Destroy(gameObject);
                    break;
            }
        }
    }

    void OnTriggerEnter(Collider other) {
        switch (other.tag) {
            case "TriggerExit":
                state = "destroy";
                break;
        }
    }
}
