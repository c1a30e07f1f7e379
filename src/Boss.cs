/*
 * Shared base for boss enemies: it tracks hit points, shows a floating health bar, flashes on
 * hits, handles death and projects positions toward the game camera. Init must run before
 * ApplyDamage, because Init captures the starting hit points and finds the health bar template
 * that each damage call clones. maxBlood is lowered as current hit points while maxBloodnum keeps
 * the starting value, and their ratio sets the bar fill. Subclasses run their own state machines
 * on the state string, which ApplyDamage sets to "dead" once hit points reach zero.
 */
using UnityEngine;
using System.Collections;

public class Boss : MonoBehaviour {
    public int                maxBlood;
    protected string          state;
    public FlowerAttribute[]  flower;
    protected float           t;
    public MeshRenderer[]     myRender;
    public Material[]         mat;
    public GameObject         explosion;
    public Transform          explosionPos;
    public GameObject         smoke;
    public GameObject         reward;
    protected Transform       thisTransform;
    bool                      isFlash;
    GameObject                bossBlood;
    GameObject                bloodClone;
    bool                      isStartCoroutine;
    float                     maxBloodnum;
    Ray                       ray;
    float                     angle;


    /// <summary>
    /// 调用已经在start调用过，这个是提供给其他脚本调用的
    /// </summary>
    public void Init() {
        // Starting hit points are kept as a float, so ShowBlood's ratio is a float division; for
        // example, 750 left of 1000 gives a fill of 0.75.
        maxBloodnum = maxBlood;
        bossBlood = GameObject.Find ("GameRun(Clone)/Panel/Panel/Sprite").transform.FindChild ("BloodBoss").gameObject;
        bossBlood.SetActive (false);
        if (thisTransform == null) {
            thisTransform = transform;
        }

        if (flower.Length == 0) {
            flower = thisTransform.GetComponents<FlowerAttribute> ();
        }
    }

    /// <summary>
    /// Keeps the bar clone over the boss for 100 steps of 0.02 seconds, about two seconds. Each
    /// step converts the boss's world position to screen space and then to UI space. The clone is
    /// destroyed when the loop ends.
    /// </summary>
    IEnumerator ShowBlood () {
        if (bossBlood) {
            bloodClone.transform.FindChild ("Sprite1").GetComponent<UISprite> ().fillAmount = maxBlood/maxBloodnum;
            for (int i = 0; i < 100; i++) {
                Vector3 _pos = Camera.main.WorldToScreenPoint (thisTransform.position);
                _pos.z = 0;
                bloodClone.transform.position = UICamera.currentCamera.ScreenToWorldPoint (_pos);
                yield return new WaitForSeconds (0.02f);
            }
            Destroy (bloodClone);
            isStartCoroutine = false;
        }
    }
    /// <summary>
    /// 降血
    /// </summary>
    public void ApplyDamage(int damage) {
        maxBlood -= damage;
        if (maxBlood > 0) {
            Flash();

            // While a bar is already showing, it is reused: the coroutine is stopped and restarted
            // so the two-second window starts over instead of cloning a second bar.
            if (isStartCoroutine) {
                StopCoroutine ("ShowBlood");
            } else {
                bloodClone = (GameObject)Instantiate (bossBlood);
                bloodClone.transform.parent = bossBlood.transform.parent;
                bloodClone.transform.localScale = Vector3.one;
                bloodClone.SetActive (true);
            }
            isStartCoroutine = true;
            StartCoroutine ("ShowBlood");
        }
        else {
            // StopCoroutine with a string only stops coroutines started by that name, which is why
            // both coroutines are started with strings.
            StopCoroutine ("FlashChange");
            StopCoroutine ("ShowBlood");
            if (bloodClone != null) {
                Destroy (bloodClone);
            }
            if (explosion) {
                Instantiate(explosion, explosionPos.position, Quaternion.identity);
            }
            // mat must hold at least three materials: index 0 is normal, 1 is the hit flash and 2
            // is the dead look.
            for (int i = 0; i < myRender.Length; i++) {
                myRender[i].material = mat[2];
            }
            state = "dead";
            // Layer 0 takes the boss out of the layer 8 checks that subclasses use before applying
            // skill damage.
            thisTransform.gameObject.layer = 0;
        }
    }

    void Flash() {
        if (!isFlash) {
            isFlash = true;
            StartCoroutine ("FlashChange");
        }
    }

    IEnumerator FlashChange() {
        for (int i = 0; i < myRender.Length; i++) {
            myRender[i].material = mat[1];
        }
        yield return new WaitForSeconds (0.1f);
        for (int i = 0; i < myRender.Length; i++) {
            myRender[i].material = mat[0];
        }
        isFlash = false;
    }

    public Vector3 Perspective(Vector3 targetPos) {
        ray = new Ray (UIManager.UIManagerScript.gameCameraTrans.position, targetPos - UIManager.UIManagerScript.gameCameraTrans.position);
        angle = Vector3.Angle (ray.direction, Vector3.down);
        // Follows the camera ray until the point is 30 units lower than the camera. The angle is
        // measured from straight down, so the ray length is 30 / cos(angle); at 60 degrees that is
        // 60 units, which is a vertical drop of 30.
        return ray.GetPoint (30 / Mathf.Cos (angle / 180 * 3.1415926f));
    }
}
