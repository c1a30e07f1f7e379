/*
 * Moves the player's plane from drag input, runs the short hit flash, and holds the fire component
 * sets that PCManager switches. Each frame, Update turns raw mouse or touch movement into
 * deltaPosition, and Ctrl1 adds it to the local position within fixed bounds. Ctrl1 only moves the
 * plane when neither UIManager.stopMove nor PCManager.isplaneStop is set. It also publishes the
 * plane's screen position to UIManager.planeXY.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FireType {
    public FlowerAttribute[] fire01;
    public FlowerAttribute[] fire02;
    public FlowerAttribute[] fire03;
    public FlowerAttribute[] fire04;

}
public class PlaneCtrl : MonoBehaviour {

    /// <summary>
    /// Flash swaps these to mat[1] and back to mat[0], so mat needs at least two entries.
    /// </summary>
    public MeshRenderer[] myRender;  //战机飞机的外形
    public Material[] mat;
    public FireType[] fireType;  //子弹类型
    /// <summary>
    /// Wingmen copy this rotation from the player's plane.
    /// </summary>
    public Transform rotate;
    private Transform thisTransform;
    private Vector2 temp_touchPoint;  //发射子弹的点击位置
    private bool isFlash;
    Vector3 currentPosition;
    Vector3 deltaPosition = Vector3.zero;
    Vector3 slope = new Vector3();
    Vector2 deltaPress = new Vector2();
    Vector2 moveOffset;
    float timeStart;
    bool isBegan;


    void Start() {
        // Screen pixels per local unit on Android; on a 1080x1920 screen that is 45 by 48.
        moveOffset = new Vector2(Screen.width / 24.0f, Screen.height / 40.0f);
        thisTransform = transform;
        temp_touchPoint.x = Screen.width * 0.5F;
        temp_touchPoint.y = Screen.height * 0.2F;
        timeStart = Time.time;
    }

    /// <summary>
    /// The isFlash guard stops a new flash starting while one is running; hits within its 0.1 s do
    /// not restart it.
    /// </summary>
    public void Flash() {
        if (!isFlash) {
            isFlash = true;
            StartCoroutine("FlashChange");
        }
    }

    IEnumerator FlashChange() {
        for (int i = 0; i < myRender.Length; i++) {
            myRender[i].material = mat[1];
        }
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < myRender.Length; i++) {
            myRender[i].material = mat[0];
        }
        isFlash = false;
    }

    /// <summary>
    /// Input is read every frame, even while movement is stopped, so deltaPosition stays current.
    /// </summary>
    void Update() {
        if (Input.GetKeyDown(KeyCode.I))
        {
            print(UIManager.isGuidePlaneMove);
        }
        getMouseDeltaPosition();
        if (!UIManager.stopMove && !PCManager.isplaneStop) {
            Ctrl1();
        }
    }
    /// <summary>
    /// Reads input only in the Windows editor and on Android; on other platforms deltaPosition
    /// keeps its last value, starting at zero. The delta is the distance moved since the previous
    /// frame.
    /// </summary>
    void getMouseDeltaPosition() {
        //鼠标获取delta方式
        if (Application.platform == RuntimePlatform.WindowsEditor) {
            if (Input.GetMouseButtonDown(0)) {
                currentPosition = Input.mousePosition;
            }
            else if (Input.GetMouseButton(0)) {
                deltaPosition = Input.mousePosition - currentPosition;
                currentPosition = Input.mousePosition;
            }
            else if (Input.GetMouseButtonUp(0)) {
                deltaPosition = Vector3.zero;
            }
        }
        //触摸获取delta方式
        if (Application.platform == RuntimePlatform.Android && Input.touchCount > 0) {
            if (Input.GetTouch(0).phase == TouchPhase.Began) {
                isBegan = true;
                currentPosition = Input.GetTouch(0).position;
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Moved) {
                if (isBegan) {
                    deltaPosition = Input.GetTouch(0).position - (Vector2)currentPosition;
                    currentPosition = Input.GetTouch(0).position;
                }
                else {
                    isBegan = true;
                    currentPosition = Input.GetTouch(0).position;
                }
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Stationary) {
                deltaPosition = Vector3.zero;
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled) {
                deltaPosition = Vector3.zero;
                isBegan = false;
                if (Input.touchCount > 0) {
                    currentPosition = Input.GetTouch(0).position;
                }
            }
        }
    }
    #region 直接注释的一部分
    //滑动屏幕方式控制角色
    void Ctrl() {
        if (Input.touchCount > 0) {
            temp_touchPoint.x = Input.GetTouch(0).position.x;
            temp_touchPoint.y = Input.GetTouch(0).position.y + Screen.height * 0.1F;
        }
        else if (Input.GetMouseButton(0)) {
            temp_touchPoint.x = Input.mousePosition.x;
            temp_touchPoint.y = Input.mousePosition.y + Input.mousePosition.y * 0.1F;
        }

        Vector3  pos = Camera.mainCamera.WorldToScreenPoint(thisTransform.position);

        Vector3 temp_velocity;
        temp_velocity = new Vector3();

        temp_velocity.x = 0.04f* ((temp_touchPoint.y - pos.y) / Screen.height);
        temp_velocity.z = -0.04f * ((temp_touchPoint.x - pos.x) / Screen.width);
        temp_velocity.y = 0;
        _angle = (temp_touchPoint.x - pos.x) / Screen.width * 50*4;

        if (_angle > 80) {
            _angle = 80;
        }

        if (Mathf.Abs(_angle) > Mathf.Abs(_angle1)) {
            thisTransform.rotation = Quaternion.Slerp(thisTransform.rotation, Quaternion.Euler(thisTransform.rotation.eulerAngles.x, thisTransform.rotation.eulerAngles.y, -_angle), Time.deltaTime *20f);

        }
        else {
            thisTransform.rotation = Quaternion.Slerp(thisTransform.rotation, Quaternion.Euler(thisTransform.rotation.eulerAngles.x, thisTransform.rotation.eulerAngles.y, -_angle), Time.deltaTime *10f);
        }

        thisTransform.position += -thisTransform.parent.right * temp_velocity.z * Time.deltaTime *1800F;
        thisTransform.position += thisTransform.forward * temp_velocity.x * Time.deltaTime *1800F;
        _angle1 = _angle;


    }
    float _angle1;
    float _angle;
    #endregion
    //滑动屏幕方式控制角色
    float ClampPositionX;
    float ClampPositionZ;
    /// <summary>
    /// The touch target and slope are recorded, but the movement comes from deltaPosition. Example
    /// on Android, 1080 wide: a 90 pixel drag moves 90/45 = 2 units. The result is then clamped to
    /// x -9..8.4 and z 0..40.
    /// </summary>
    void Ctrl1() {
        Vector3 pos = Camera.main.WorldToScreenPoint(transform.position);
        UIManager.planeXY = new Vector2(pos.x, pos.y);
        if (Input.touchCount > 0) {
            if (Input.GetTouch(0).phase == TouchPhase.Moved) {
                // Touches in the top 15% of the screen are not used as targets.
                if (Input.GetTouch(0).position.y <= Screen.height * 0.85F) {
                    temp_touchPoint.x = Input.GetTouch(0).position.x;
                    temp_touchPoint.y = Input.GetTouch(0).position.y + Screen.height * 0.1F;
				
			        deltaPress.x = Input.GetTouch(0).deltaPosition.x;
			        deltaPress.y = Input.GetTouch(0).deltaPosition.y;
                }
            }
		}
		else if (Input.GetMouseButton(0)) {
            if (Input.mousePosition.y <= Screen.height * 0.85F) {
                temp_touchPoint.x = Input.mousePosition.x;
                temp_touchPoint.y = Input.mousePosition.y + Input.mousePosition.y * 0.1F;
            }	
		}
        slope.x = (temp_touchPoint.y - pos.y) / Screen.height;
        slope.z = (temp_touchPoint.x - pos.x) / Screen.width;

        // Movement is allowed once the tutorial is finished, outside level 0, or when the tutorial
        // allows the plane to move.
        if ((UIManager.isGuideFinished == 0  && UIManager.isGuidePlaneMove) || UIManager.isGuideFinished == 1 || UIManager.curLevelID != 0)
        {
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                this.thisTransform.localPosition += new Vector3(deltaPosition.x / 10, 0, deltaPosition.y / 10);
            }

            if (Application.platform == RuntimePlatform.Android)
            {
                this.thisTransform.localPosition += new Vector3(deltaPosition.x / moveOffset.x, 0, deltaPosition.y / moveOffset.y);
            }

            ClampPositionX = Mathf.Clamp(thisTransform.localPosition.x, -9, 8.4f);
            ClampPositionZ = Mathf.Clamp(thisTransform.localPosition.z, 0, 40);
            thisTransform.localPosition = new Vector3(ClampPositionX, thisTransform.localPosition.y, ClampPositionZ);
        }
    }
}
