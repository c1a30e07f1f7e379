/*
 * Drives the first boss. The parent object advances at a constant speed while a state machine
 * cycles three animations and switches the first flower attacker and a fire particle emitter on
 * during timed windows. Each move state starts an animation and jumps to its anima state, where t
 * counts time until the clip ends. When the base class marks the boss dead, a single frame grants
 * the reward, the score and the win. After that the boss falls and explodes once it is below a
 * height of 30.
 */
using UnityEngine;

public class Boss01 : Boss {
    public UnityEngine.ParticleEmitter fireParticle;
    Animation                          anima;
    public Transform                   parent;

    void Start() {
        Init();
        anima = parent.animation;
        state = "move01";
        // Registers this boss as the only entry in the shared npcBoss array.
        UIManager.npcBoss = new Transform[] {thisTransform};
    }

    void Update() {
        if (UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun) {
            // Skill damage is applied every frame the skill stays active, but only while the boss
            // is on layer 8; ApplyDamage moves it to layer 0 on death.
            if (PCManager.pcSkill && thisTransform.gameObject.layer == 8) {
                ApplyDamage(PCManager.pcSkillDamage);
            }
            parent.Translate(Vector3.forward * Time.deltaTime * 6, Space.World);
            switch (state) {
                case "dead":
                    if (UIManager.openAllLevels == 0) {
                        UIManager.UIManagerScript.InsUnlockLevels();
                    }                                                               //第一个boss默认胜利，解锁下一关
                    if (reward) {
                        // The reward spawns at the point Perspective computes along the camera ray
                        // to the boss.
                        ObjectBuffer.InstantiateObject(reward, Perspective(thisTransform.position), Quaternion.identity);}
                    UIManager.AddScore (300);
                    anima.Stop ();
                    fireParticle.emit = false;
                    flower[0].enabled = false;
                    UIManager.UIManagerScript.GameOver (UIManager.UISTATE.GameWin);
                    // Switching to destroy right away stops the reward, score and win from
                    // repeating on the next frame.
                    state = "destroy";
                break;
                case "destroy":
                    Fall ();
                    if (thisTransform.position.y < 30) {
                        if (explosion) {
                            Instantiate(explosion, explosionPos.position, Quaternion.identity);
                        }
                        Destroy(gameObject);
                    }
                break;
                case "waitDestroy":
                    thisTransform.Rotate(Vector3.right * Time.deltaTime * 20);
                    thisTransform.Translate(thisTransform.forward * Time.deltaTime * 10, Space.World);
                    if (thisTransform.position.y < 10) {
                        if (explosion) {
                            Instantiate(explosion, explosionPos.position, Quaternion.identity);
                        }
                    }
                break;

                case "move01":
                    anima.Play("idle");
                    state = "anima01";
                break;
                case "move02":
                    anima.Play("idle0");
                    state = "anima02";
                    fireParticle.emit = false;
                break;
                case "move03":
                    // Half speed makes idle1 last twice its clip length before anima03 can
                    // advance.
                    anima["idle1"].speed = 0.5f;
                    anima.Play("idle1");
                    state = "anima03";
                    flower[0].enabled = false;
                break;
                
                case "anima01":
                    t += Time.deltaTime;
                    // A transition needs at least one second elapsed and the clip finished, so a
                    // short clip still holds for one second. anima03 loops back to move02, so
                    // after the first idle the boss alternates idle0 and idle1.
                    if (t >= 1 && anima.IsPlaying("idle") == false) {
                        t = 0;
                        state = "move02";
                    }
                    // The flower is only switched on inside these windows, never off, and stays on
                    // until move03 or death disables it. The window only opens if the clip runs
                    // past four seconds.
                    if (t > 4 && t < 6) {
                        flower[0].enabled = true;
                    }
                break;
                case "anima02":
                    t += Time.deltaTime;
                    if (t >= 1 && anima.IsPlaying("idle0") == false) {
                        t = 0;
                        state = "move03";
                    }
                    if (t > 3 && t < 5) {
                        flower[0].enabled = true;
                    }
                break;
                case "anima03":
                    t += Time.deltaTime;
                    if (t >= 1 && anima.IsPlaying("idle1") == false) {
                        t = 0;
                        state = "move02";
                    }
                    if (t > 2 && t < 4) {
                        fireParticle.emit = true;
                    }
                break;
            }
        }
    }

    float g;
    /// <summary>
    /// g rises by one per frame up to 10, so the descent speeds up over the first ten frames to 10
    /// units per second. Meanwhile the boss rolls 180 degrees per second, moves forward 10 units
    /// per second and pitches 30 degrees per second.
    /// </summary>
    void Fall() {
        if (g < 10) {g ++;}
        thisTransform.Translate(-Vector3.up * g * Time.deltaTime, Space.World);
        thisTransform.Rotate(thisTransform.forward, Time.deltaTime * 180, Space.World);
        thisTransform.Translate(thisTransform.forward * 10 * Time.deltaTime, Space.World);
        thisTransform.Rotate(Quaternion.Euler(thisTransform.eulerAngles.x, thisTransform.eulerAngles.y, 0) * -Vector3.right, Time.deltaTime * -30, Space.World);
    }
}
