/*
 * Runs a boss with four attacking parts around a central body. Once it is inside the screen, the
 * four parts become targets and all five flowers fire. MyDead counts part deaths, speeds up the
 * fifth flower and, at the fourth death, makes the body itself the target. Base ApplyDamage then
 * sets dead, which grants the reward and the win once before the body sinks.
 */
using UnityEngine;

public class Boss05 : Boss {
    public GameObject[]          obj;
    public Transform[]           rotationAxis;
    void Start() {
        Init();
        state = "move1";
    }
    int deadNum;

    /// <summary>
    /// The third call sets the fifth flower's interval to 2. The fourth and later calls set it to 1
    /// and retarget npcBoss to the body alone.
    /// </summary>
    void MyDead(string name) {
        deadNum ++;
        if (deadNum >= 4) {
            UIManager.npcBoss = new Transform[] { thisTransform};
            thisTransform.gameObject.layer = 8;
            flower[4].intervalTime = 1;
        }
        else if (deadNum >= 3) {
            flower[4].intervalTime = 2;
        }
    }

    void Update() {
        if (UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun) {
            if (PCManager.pcSkill && thisTransform.gameObject.layer == 8) {
                ApplyDamage(PCManager.pcSkillDamage);
            }
            thisTransform.Translate(Vector3.forward * Time.deltaTime * 6, Space.World);
            switch(state) {
                case "move1":
                    // While the boss is in the top quarter of the screen, it backs up 15 units per
                    // second in local space, alongside the world forward drift of 6 per second.
                    if (UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position).y >= Screen.height * 0.75f) {
                        thisTransform.Translate(Vector3.back * Time.deltaTime * 15);
                    }
                    else {
                        state = "move2";
                        UIManager.npcBoss = new Transform[] {flower[0].transform, flower[1].transform, flower[2].transform, flower[3].transform};
                        flower[0].enabled = true;
                        flower[1].enabled = true;
                        flower[2].enabled = true;
                        flower[3].enabled = true;
                        flower[4].enabled = true;
                        obj[0].layer = 8;
                        obj[1].layer = 8;
                        obj[2].layer = 8;
                        obj[3].layer = 8;
                    }
                    // Move2 also runs during move1, so the sway starts before the parts are armed.
                    Move2();
                break;
                case "move2":
                    Move2();
                break;
                case "dead":
                    if (reward) {
                        ObjectBuffer.InstantiateObject(reward, Perspective(thisTransform.position), Quaternion.identity);
                    }
                    UIManager.AddScore (300);
                    UIManager.UIManagerScript.GameOver(UIManager.UISTATE.GameWin);
                    // Moving to waitDestroy limits the reward, score and win to a single frame.
                    state = "waitDestroy";
                break;
                case "waitDestroy":
                    flower[4].enabled = false;
                    thisTransform.Translate(Vector3.down * Time.deltaTime * 6);
                break;

            }
        }
    }

    void Move2() {
        rotationAxis[0].Rotate(Vector3.down * Time.deltaTime * 15);
        // PingPong(Time.time * 5, 24) - 12 sways the roll between -12 and 12 degrees; at Time.time
        // 3 the input is 15, which gives 3 degrees.
        thisTransform.rotation = Quaternion.Euler(0, 0, Mathf.PingPong(Time.time * 5, 24) - 12);
    }
}
