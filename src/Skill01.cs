/*
 * Moves the bomb forward at 35 units per second. Every frame it casts 25 rays from the game
 * camera, sending ApplyDamage 80 to whatever each one hits. It switches itself off once it is
 * above the top of the screen.
 */
using UnityEngine;

public class Skill01 : MonoBehaviour {

    private Transform thisTransform;
    RaycastHit hit;
    LayerMask layer;

    void Start() {
        thisTransform = transform;
    }

    void OnEnable() {
        // Checks once a second, after a 1 s delay, whether the bomb has left the top of the
        // screen.
        CancelInvoke("OutScreen");
        InvokeRepeating("OutScreen", 1, 1);
    }

    void OutScreen() {
        if (UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position).y >= Screen.height) {
            gameObject.SetActiveRecursively(false);
        }
    }

    void Update() {
        thisTransform.Translate(Vector3.forward * Time.deltaTime *35f);
        // The rays aim at points 2 units apart along x, from 25 to the left of the bomb up to 23
        // to the right. They are cast 230 units far against the given layer mask.
        for (int i = 0; i < 25; i++) {
            rayTest(new Vector3(thisTransform.position.x - 25 + i * 2, thisTransform.position.y, thisTransform.position.z));   //r如果超级子弹的范围扩大，那么弹道交叉线会变得密集，这样击中敌机可能性高
        }
    }

    void rayTest(Vector3 pos) {

        if (Physics.Raycast(

            UIManager.UIManagerScript.gameCameraTrans.position,
            pos - UIManager.UIManagerScript.gameCameraTrans.position,
            out hit, 230F,
        256)) {
            print(hit.collider.gameObject);
            hit.transform.SendMessage("ApplyDamage", 80);

        }
    }
}
