/*
 * Drives a pickup whose behaviour depends on type. It animates its child props, flies to the
 * player once the player's trigger touches it, and on arrival applies the type's effect, shows a
 * text effect and returns to the ObjectBuffer pool. Type 7 is instead launched upward on a random
 * heading, and after one second it homes in on a point just ahead of the player. Nothing in Update
 * runs outside GameRun.
 */
using UnityEngine;

public class Props : MonoBehaviour { 
	public Transform textEffect;
	public MeshRenderer[] fireRender;
	public Transform[] props;
	/// <summary>
	/// Selects both the animation and the effect applied in DestroyThis. Any value outside 0 to 7
	/// animates like type 1 and applies no effect.
	/// </summary>
	public int type;
	public AudioClip Audio;
	private bool startMove;
	private Transform thisTransform;
	private float timeStart;
    private float pulseScale;
    private float t;
    private int fireIndex;
    
	// Use this for initialization
	void Start () {
		thisTransform = transform;
        if (type == 2) {
            fireRender[0].enabled = true;
        }
        if (type == 7 && PCManager.PCManagerScript.pcObj) {
            // The launch happens here, so Update skips aaa. If the player is absent at this point,
            // Update launches the pickup on the first frame the player exists.
            isFirst = false;
            transform.Rotate(transform.up, Random.Range(0, 360));
            thisTransform.rigidbody.velocity = transform.forward * Random.Range(3.5f, 6.1f) + transform.up * 25 + (PCManager.PCManagerScript.pcObj.position + Vector3.forward * 10 - thisTransform.position).normalized * 30;
        }
	}
	
	// Update is called once per frame
	void Update () {
        // Returning early also pauses the type 7 timer and any homing.
        if (UIManager.UIManagerScript.uiState != UIManager.UISTATE.GameRun) return;
        if(type==7&&isFirst&&PCManager.PCManagerScript.pcObj){
            aaa();
        }
        if (type == 7) {
            timeStart += Time.deltaTime;
        }
        if (type == 6) {
            PropMove2();
        }
        else if (type == 7) {
            PropMove7();
        }
        else if (type == 2) {
            PropMove3();
        }
        else {
            PropMove1();
        }
		if(startMove && PCManager.PCManagerScript.pcObj && type != 7){
			// Steps 10 units per second along the normalized offset to the player, caps the height
			// at 70, and collects the pickup within 2 units.
			thisTransform.Translate((PCManager.PCManagerScript.pcObj.position - thisTransform.position).normalized * Time.deltaTime * 10f);
            if (transform.position.y > 70) {
                transform.position = new Vector3(transform.position.x, 70, transform.position.z);
            }
			if(Vector3.Distance(PCManager.PCManagerScript.pcObj.position , thisTransform.position) < 2){
				DestroyThis();
			}
		}
        if (type == 7 && PCManager.PCManagerScript.pcObj) {
            // For the first second the launch plays out under physics. If the pickup reaches
            // height 70 in that time, its velocity is zeroed and it is pinned at that height.
            if (timeStart < 1) {
                if (transform.position.y > 70) {
                    transform.rigidbody.velocity = Vector3.zero;
                    transform.position = new Vector3(transform.position.x, 70, transform.position.z);
                }
            }
            else {
                if (transform.position.y > 70) {
                    transform.position = new Vector3(transform.position.x, 70, transform.position.z);
                }
                float h = Vector3.Distance(thisTransform.position, PCManager.PCManagerScript.pcObj.position + PCManager.PCManagerScript.pcObj.forward);
                // The factor 10/h*dt gives a fixed speed of 10 units per second. For example, at h
                // 50 and dt 0.02 the factor is 0.004, which is a 0.2 unit step. Once h drops below
                // one frame's step, Lerp clamps the factor to 1 and the pickup lands on the
                // target.
                thisTransform.position = Vector3.Lerp(thisTransform.position, PCManager.PCManagerScript.pcObj.position + PCManager.PCManagerScript.pcObj.forward, 10 / h * Time.deltaTime);
                if (Vector3.Distance(PCManager.PCManagerScript.pcObj.position, thisTransform.position) < 3) {
                    DestroyThis();
                }
            }
        }
	}
    //类型1动画
    private void PropMove1() {
        // PingPong of Time.time*2 over length 2 swings the X and Z scale of props[0] from 0 to 2
        // and back every two seconds. This method indexes props up to [4], so it needs at least
        // five props.
        pulseScale = Mathf.PingPong(Time.time * 2,2);
        props[0].localScale = new Vector3(pulseScale, 1, pulseScale);
        props[1].Rotate(Vector3.forward * Time.deltaTime * 150);
        props[2].Rotate(Vector3.right * Time.deltaTime * 150);
        props[3].Rotate(Vector3.up * Time.deltaTime * 150);
        props[4].Rotate(Vector3.forward * Time.deltaTime * -150);
    }
    //类型6动画
    private void PropMove2() {
        props[0].Rotate(Vector3.forward * Time.deltaTime * -150);
    }
    //类型7动画
    private void PropMove7() {
        props[0].Rotate(Vector3.forward * Time.deltaTime * -150);
    }

    //类型2动画
    private void PropMove3() {
        props[0].Rotate(Vector3.forward * Time.deltaTime * 150);
        props[1].Rotate(Vector3.right * Time.deltaTime * 150);
        props[2].Rotate(Vector3.up * Time.deltaTime * 150);
        t += Time.deltaTime;
        // Every 4 seconds, fireIndex steps 0, 1, 2, 0 and only that fire renderer stays enabled.
        // DestroyThis passes the index showing at pickup to SetType.
        if (t > 4) {
            t = 0;
            fireIndex++;
            if (fireIndex >= 3) {
                fireIndex = 0;
            }
            for( int i = 0; i < fireRender.Length; i++){
                if(i == fireIndex)
                    fireRender[i].enabled = true;
                else
                    fireRender[i].enabled = false;
            }
        }
    }

	private void ScreenPos(){
		// Maps the pickup's position through the game camera's screen space into the UI camera's
		// world space, so the text effect spawns at the matching point on the UI.
		Vector3 screenPos = UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(thisTransform.position);
	    Vector3 newScreenPos = UIManager.UIManagerScript.uiCamera.ScreenToWorldPoint(screenPos);

		Transform textObj = Instantiate(textEffect) as Transform;
		textObj.parent = UIManager.UIManagerScript.texEffectsParent;
        textObj.position = new Vector3(newScreenPos.x, newScreenPos.y, 0);
	}

    private bool isFirst = true;
    public void aaa() {
        isFirst = false;
        transform.Rotate(transform.up, Random.Range(0, 360));
        // The velocity sums three parts: a random push of 3.5 to 6.1 along the new heading, 25
        // upward, and 30 toward a point 10 units ahead of the player on world Z.
        thisTransform.rigidbody.velocity = transform.forward * Random.Range(3.5f, 6.1f) + transform.up * 25 + (PCManager.PCManagerScript.pcObj.position + Vector3.forward * 10 - thisTransform.position).normalized * 30;
    }

	private void DestroyThis(){
		switch(type){
        case 0:
			PCManager.AddBlood(30);
			break;
		case 1:
			PCManager.AddBlood(70);
			break;
		case 2:
			PCManager.PCManagerScript.SetType(fireIndex);
			break;
		case 3:
			PCManager.PCManagerScript.FireUp();
			break;
		case 4:
			PCManager.PCManagerScript.Wingman01(0);
			break;
		case 5:
			PCManager.PCManagerScript.Wingman01(1);
			break;
        case 6:
            UIManager.AddGold(10);
            break;
        case 7:
            UIManager.AddGold(10);
            // Type 7 turns into type 6, with its timer and launch flag reset, so a later reuse of
            // this pooled object acts as type 6. This also means neither gold type plays Audio
            // below.
            type = 6;
            timeStart = 0;
            isFirst = true;
            break;
        }
		ScreenPos();
		if(type != 6 && Audio){
			UIManager.PlaySound(Audio,0.6f);
		}
		ObjectBuffer.DestroyBufferObject(gameObject);
	}

	public void OnTriggerEnter(Collider other){
		if(other.tag == "PCTag" && !startMove){
			// From here the fly-to-player movement in Update takes over for all types except 7.
			startMove = true;
		}
    }
}
