/*
 * Runs a boss made of separate target parts. It lowers the shared control object toward height 50,
 * stops scrolling once the boss is on screen and slides the boss in. It then enables every flower
 * and makes each part in obj a layer 8 target. The win fires once no part in obj is still on layer
 * 8.
 */
using UnityEngine;

public class Boss04 : Boss {
    public GameObject[] obj;
    void Start() {
        Init();
        state = "move";
    }

    void MyDead(string name) {
    }

    void Update() {
        if (UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun) {
            switch(state) {
                case "move":
                    // Lerp with Time.deltaTime closes a fraction of the gap each frame; for
                    // example, 100 at 0.02 seconds per frame becomes 99. The height therefore
                    // nears 50 without reaching it, so the state switches below 54.
                    UIManager.UIManagerScript.control.position = new Vector3 (UIManager.UIManagerScript.control.position.x, Mathf.Lerp(UIManager.UIManagerScript.control.position.y, 50, Time.deltaTime), UIManager.UIManagerScript.control.position.z);
                    if (UIManager.UIManagerScript.control.position.y < 54) {state = "move1";}
                break;

                case "move1":
                // Scrolling stops once the boss drops to 60 percent of the screen height.
                if (UIManager.UIManagerScript.gameCamera.WorldToScreenPoint (thisTransform.position).y <= Screen.height * 0.6f) {
                    UIManager.UIManagerScript.controlScript.moveSpeed = 0;
                    state = "move2";
                }
                break;
            case "move2":
                thisTransform.Translate(Vector3.left * Time.deltaTime * 15);
                if (thisTransform.position.x > -10) {
                    state = "shoot1";
                    for (int i = 0; i < flower.Length; i++) {
                        flower[i].enabled = true;
                    }
                    // npcBoss is rebuilt with one entry per flower, each taken from obj at the
                    // same index.
                    UIManager.npcBoss = new Transform[flower.Length];
                    for (int i = 0; i < flower.Length; i++) {
                        UIManager.npcBoss[i] = obj[i].transform;
                        obj[i].layer = 8;
                    }
                }
                break;


                case "shoot1":
                    for (int i = 0; i < flower.Length; i++) {
                        // Returning from Update keeps the state at shoot1 until every part has
                        // left layer 8.
                        if (obj[i].layer == 8) {
                            return;
                        }
                    }
                    // Scrolling resumes at speed 6 before the win is declared.
                    UIManager.UIManagerScript.controlScript.moveSpeed = 6;
                    UIManager.UIManagerScript.GameOver (UIManager.UISTATE.GameWin);
                    if (reward) {
                        ObjectBuffer.InstantiateObject(reward, Perspective(thisTransform.position), Quaternion.identity);
                    }
                    UIManager.AddScore (300);
                    state = "dead";
                    break;
                case "dead":
                    thisTransform.Translate(Vector3.left * Time.deltaTime * 15);

                break;

            }
        }
    }

}
