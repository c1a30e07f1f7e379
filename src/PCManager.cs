/*
 * Runs the player's plane. It spawns the plane, moves it through a per-frame state machine and
 * applies damage and healing. It also sets which fire components are active, and runs the shield,
 * the bomb skill and a timed pair of wingmen. The state machine in Update only advances while the
 * UI is in GameRun. The fire and type methods change the entry at pc[currentPC] and then set
 * pcState to initShoot, so the next Update switches off every fire component and switches on the
 * matching set. Other scripts use the static fields and PCManagerScript, which Awake assigns, so
 * only one instance is expected.
 */
using UnityEngine;
using System;


/// <summary>
/// 战机的管理类
/// </summary>
public class PCManager : MonoBehaviour {
    /// <summary>
    /// Every fire, skill and wingman method reads the entry at index currentPC.
    /// </summary>
    public PC[] pc;//查看PC脚本
    public Transform shieldPrefab;   //护盾,查看PlaneShield脚本
    /// <summary>
    /// pcSkill is set and cleared by Skill02, destroyNpcBullet is switched by OnBullet and
    /// OffBullet, and PlaneCtrl skips movement while isplaneStop is true.
    /// </summary>
    public static bool pcSkill = false;
    public static bool destroyNpcBullet = false;
    public static bool isplaneStop = false;

    /// <summary>
    /// The numbers do not follow the order of the flow; birth is 0, so a new pcState starts at
    /// birth.
    /// </summary>
    public enum PCSTATE {   //飞机状态
        birth = 0,
        invincible = 3,
        initShoot = 1,
        shoot = 4,
        death = 2,
        deathWait = 5,
        guide = 6
    }

    [HideInInspector]
    public int currentPC;  //当前机型
    /// <summary>
    /// Grows only after StartTime, and is compared against 0.75 s in Update.
    /// </summary>
    private float time = 0;  //计时
    private bool isStartTime = false;  //是否开始时间
    [HideInInspector]
    public Transform pcObj;   //玩家
    [HideInInspector]
    public PCSTATE pcState;     //飞机状态，默认开始

    /// <summary>
    /// Blood is static and shared; AddBlood caps it at 100, and birth and guide-death recovery
    /// reset it to 100.
    /// </summary>
    public static int life;  //生命数  
    public static int blood;  //血量

    private PlaneCtrl pcCtrl;

    public static int pcSkillDamage = 20;
    private int currentBlood;
    /// <summary>
    /// Assigned in Awake, so other scripts may reach it only after this Awake has run.
    /// </summary>
    public static PCManager PCManagerScript;  //自身脚本
    public GameObject exp;  //死亡的爆炸
    public GameObject miss; //躲避后的miss
    private void Awake() {
        PCManagerScript = this;   //获取自身脚本
        blood = 100;
        pc[currentPC].fireType = 1;
    }


    #region 扣血加血
    /// <summary>
    /// The checks run in a fixed order: skip while a boss is over or a shield exists, force 1
    /// damage in the guide, roll a dodge, subtract armour, then apply. Every hit that lands costs
    /// at least 1 blood.
    /// </summary>
    public void PCApplyDamage(int Damage)
    {  //护盾存在时不会扣血
        if (UIManager.bossOver || shieldTrans) {
            return;
        }

        if (GameRun.isGuideStart == 0)
        {
            Damage = 1;
        }

        //躲避
        if (UnityEngine.Random.Range(0,10) <= pc[currentPC].dodgeAtt - pc[currentPC].dodge) {
            Instantiate(miss, pcObj.position, Quaternion.identity);  //生成miss
            return;
        }

        // For example, 15 damage against armorAtt 20 gives -5, which is raised to 1.
        Damage -= pc[currentPC].armorAtt;
        if (Damage <= 0) {
            Damage = 1;
        }   

        // Hits are ignored while the plane is already dying.
        if (pcState != PCManager.PCSTATE.death && pcState != PCManager.PCSTATE.deathWait ) {
            // The hit that takes blood to 0 or below does not kill; the death branches below run
            // on a later hit, when blood is already 0 or less.
            if (blood > 0) {
                blood -= Damage;	//扣血
                pcCtrl.Flash();
                // When openAllLevels is 0, blood never drops under 10, so the death branches are
                // not reached in that mode.
                if (UIManager.openAllLevels == 0 && blood < 10) {
                    blood = 10;
                }
            }
            else if (UIManager.isGuideFinished == 1) {	//如果主角没有血，那么主角死亡
				UIManager.isClickButton = true;
				blood = 0;
				pcState = PCSTATE.death;		
			}
            else if (GameRun.isGuideStart == 0) //引导时死亡另外操作
            {
                Debug.Log("YW : 11");
                Time.timeScale = 0;
                DestroyBullet();
                timeScaleMenu = GameObject.Find("_TimeScaleMenu");
                guideObj = GameObject.Find("Guide(Clone)");
                if (timeScaleMenu)timeScaleMenu.SetActive(false);
                if (guideObj) guideObj.SetActive(false);
                // Saved so that Update can lerp the plane back to this spot.
                pcPosition = pcObj.localPosition;
                Instantiate(exp,pcObj.position , Quaternion.identity);
                pcObj.localPosition = new Vector3(pcObj.localPosition.x ,pcObj.localPosition.y ,-5);
                guidedeath = true;
            }
        }
    }
    /// <summary>
    /// These fields are set by the guide death branch and read by the guidedeath block in Update.
    /// </summary>
    GameObject timeScaleMenu;
    GameObject guideObj;
    bool guidedeath = false;
    Vector3 pcPosition;
    float deathTime = 0;
    /// <summary>
    /// Only the upper bound is enforced; a negative argument can take blood below 0.
    /// </summary>
    public static void AddBlood(int Blood) {
		blood += Blood;		
        if(blood > 100)
        {
            blood = 100;
        }
    }        
    #endregion
    /// <summary>
    /// These hold the real-time frame delta, so guide-death recovery and the invincible fly-in keep
    /// moving while Time.timeScale is 0. On the first Update realTimeTemp is 0, so that delta
    /// equals the whole time since startup.
    /// </summary>
    float realTimeTemp;
    float realdeTime = 0.01f;
    private float timeTemp;
    void StartTime() {
        time = 0;
        isStartTime = true;
    }
    /// <summary>
    /// Nothing resets this flag, so the body of UpdateGuideAgain runs once per PCManager.
    /// </summary>
    bool guideAgainPending = true;
    bool firstType = true;
    /// <summary>
    /// Shows the Guide menu and then puts uiState back to GameRun. It then sends three messages
    /// with RequireReceiver, so an object named GameRun(Clone) with those handlers must exist.
    /// </summary>
    void UpdateGuideAgain() {
        if (guideAgainPending)
        {
            isStartTime = false;

            UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Guide);

            Debug.Log("YW : 1");
            UIManager.UIManagerScript.uiState = UIManager.UISTATE.GameRun;
            GameObject gameRunObj = GameObject.Find("GameRun(Clone)");
            gameRunObj.SendMessage("GuideUpFinger" ,SendMessageOptions.RequireReceiver);
            gameRunObj.SendMessage("fingerUpPos" ,SendMessageOptions.RequireReceiver);
            gameRunObj.SendMessage("showButtonUp", SendMessageOptions.RequireReceiver);
            YWTest.str += " 44 ;";
            guideAgainPending = false;
        }

    }
    void getMPostion() {
    }
    /// <summary>
    /// Each frame runs guide-death recovery, the guide timer, and then the plane state machine.
    /// </summary>
    void Update() {

        realdeTime = Time.realtimeSinceStartup - realTimeTemp;
        realTimeTemp = Time.realtimeSinceStartup;

        // Counts 3 real seconds before the hidden objects come back and blood returns to 100.
        // Meanwhile the plane closes realdeTime*2 of its remaining distance each frame, about 3%
        // at 60 fps.
        if (guidedeath)
        {
            deathTime += realdeTime;
            if (deathTime > 3f)
            {
                guidedeath = false;
                deathTime = 0;
                if (timeScaleMenu) timeScaleMenu.SetActive(true);
                if (guideObj) guideObj.SetActive(true);
                blood = 100;
            }
            pcObj.localPosition = Vector3.Lerp(pcObj.localPosition, pcPosition, realdeTime*2.0f);   
        }

        // Uses scaled time, so this timer stops while timeScale is 0.
        if (isStartTime) {
            time += Time.deltaTime;
        }

        // time only grows after StartTime; 0.75 s after the tutorial shooting starts, the
        // finger-up prompt runs once, guarded by guideAgainPending.
        if (time >= 0.75f && UIManager.UIManagerScript.currentGuiType == GuideType.fingerUpAnimation) {
           
            UpdateGuideAgain();
        }

        // Each case does its work for one frame and may change pcState for the next.
        if (UIManager.UIManagerScript.uiState == UIManager.UISTATE.GameRun) {
            switch (pcState) {		//判断飞机状态
                // Spawns 30 units below and 20 behind the control transform, parents the plane to
                // it and gets its PlaneCtrl.
                case PCSTATE.birth:	//飞机还没出现到屏幕中央
                    pcObj = Instantiate(pc[currentPC].PCPrefab, new Vector3(UIManager.UIManagerScript.control.position.x, UIManager.UIManagerScript.control.position.y - 30, UIManager.UIManagerScript.control.position.z - 20), Quaternion.identity) as Transform;
                    pcObj.parent = UIManager.UIManagerScript.control;
                    pcCtrl = pcObj.GetComponent<PlaneCtrl>();
                    pcState = PCSTATE.invincible;
                    UIManager.stopMove = false;
                    blood = 100;
                    break;
                // Flies forward at 30 units per real second until the plane is above 30% of the
                // screen height. Level 0 with the tutorial unfinished then goes to guide;
                // otherwise it goes to initShoot.
                case PCSTATE.invincible:  //飞机开始运动
                    if (UIManager.UIManagerScript.gameCamera.WorldToScreenPoint(pcObj.position).y <= Screen.height * 0.3f) {  //将自身坐标和屏幕坐标轴比较         		
				        pcObj.Translate(Vector3.forward * realdeTime * 15F * 2F);		
			        }else{
                        if (UIManager.isGuideFinished == 1 || UIManager.curLevelID != 0)pcState = PCSTATE.initShoot;
                        else if (UIManager.isGuideFinished == 0 && UIManager.curLevelID == 0)
                        {
                            pcState = PCSTATE.guide;
                        }
			      }
			      break;		
                // Calls UpdateMenu every frame; in this file only the fire and type methods, which
                // set initShoot, move out of this state.
                case PCSTATE.guide:
                    UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Guide);
                    break;
                // A one-frame setup before shoot: all fire components off, then the set for the
                // current level and type on.
                case PCSTATE.initShoot:
                    GameRun.gamerun.SendMessage("StartBloodAdd",SendMessageOptions.DontRequireReceiver);
                    if (UIManager.isGuideFinished == 0 && UIManager.curLevelID == 0)
                    {
                        StartTime();
                        Time.timeScale = UIManager.UIManagerScript.scaleTime;
                    }
                    if (!pcCtrl.enabled) {
                        pcCtrl.enabled = true;
                    }
                    CloseFire(pcCtrl);
                    // While the tutorial's fingerUp or fingerMoveAnimation step is active, type 1
                    // is forced.
                    if (UIManager.isGuideFinished == 0) {
                        if (UIManager.UIManagerScript.currentGuiType == GuideType.fingerUp ||
                            UIManager.UIManagerScript.currentGuiType == GuideType.fingerMoveAnimation)
                        {
                            pc[currentPC].fireType = 1;
                            firstType = false;
                        }
                    }
                    ChangeFireLevel(pcCtrl, pc[currentPC].fireLevel, pc[currentPC].fireType);
                    pcState = PCSTATE.shoot;
                    break;
                // With life 3 the plane respawns at 2. With life 1, normal play (isGuideStart 1)
                // ends the game in GameFail, while the guide (isGuideStart 0) respawns.
                case PCSTATE.death:     //飞机死亡
                    UIManager.ChangeAchievement(2);
                    // A bought fire level is temporary; the saved level comes back, and buyPreFire
                    // returns to -1 so the next purchase saves again.
                    if (pc[currentPC].buyFire == 1) {
                        pc[currentPC].buyFire = 0;
                        if (pc[currentPC].buyPreFire != -1) {
                            pc[currentPC].fireLevel = pc[currentPC].buyPreFire;

                        }
                        pc[currentPC].buyPreFire = -1;
                    }
                    life--;
                    if (life <= 0) {
                        life = 0;
                        if (GameRun.isGuideStart == 1)
                        {
                            UIManager.UIManagerScript.GameOver(UIManager.UISTATE.GameFail);
                            pcState = PCSTATE.deathWait;
                        }
                        else if (GameRun.isGuideStart == 0) //引导开始时死亡，复活进入正常战斗状态
                        {
                            pcState = PCSTATE.birth;
                            UIManager.isClickButton = false;
                            UIManager.isRequireSlow = false;
                            GameRun.gamerun.SendMessage("ButtonMessage", "down", SendMessageOptions.RequireReceiver);
                        }
                    }
                    else {
                        pcState = PCSTATE.birth;
                    }
                    Instantiate(exp, pcObj.position, Quaternion.identity);
                    // Once destroyed, pcObj compares equal to null, which Wingman in LateUpdate
                    // uses to remove the wingmen.
                    Destroy(pcObj.gameObject);		
			    	break;            
            }
        }
    }

    /// <summary>
    /// Runs after Update, so the wingmen copy the plane's final position for the frame. During
    /// fingerMoveAnimation the plane's x follows the guide finger's local x divided by 20.
    /// </summary>
    void LateUpdate() {
        Wingman();
        if (UIManager.UIManagerScript.currentGuiType == GuideType.fingerMoveAnimation && GameObject.Find("Guide(Clone)") != null) {
            GameObject g = GameObject.Find("Guide(Clone)/fingerMove");
            pcObj.localPosition = new Vector3(g.transform.localPosition.x / 20, pcObj.localPosition.y, pcObj.localPosition.z);
        }

    }
    #region 射击

    //隐藏全部子弹类型
    private void CloseFire(PlaneCtrl ctrl) {
        if (ctrl == null) {
            return;
        }
        // Assumes ctrl.fireType has at least three entries; every level array of types 0 to 2 is
        // turned off.
        for (int j = 0; j < 3; j++) {
            for (int i = 0; i < ctrl.fireType[j].fire01.Length; i++) {
                ctrl.fireType[j].fire01[i].enabled = false;
            }
            for (int i = 0; i < ctrl.fireType[j].fire02.Length; i++) {
                ctrl.fireType[j].fire02[i].enabled = false;
            }
            for (int i = 0; i < ctrl.fireType[j].fire03.Length; i++) {
                ctrl.fireType[j].fire03[i].enabled = false;
            }
            for (int i = 0; i < ctrl.fireType[j].fire04.Length; i++) {
                ctrl.fireType[j].fire04[i].enabled = false;
            }
        }
    }

    /// <summary>
    /// 发射子弹的等级和类型控制
    /// </summary>
    /// <param name="level">级别:0 1 2 3级</param>
    /// <param name="type">咱们是正前，正后和左右三种基本方法</param>
    private void ChangeFireLevel(PlaneCtrl ctrl, int level, int type) {
        // Only turns components on, so CloseFire must run first or the old level stays active. A
        // level outside 0 to 3 turns nothing on, and the guide always uses level 3.
        if (ctrl == null) {
            return;
        }
        if (GameRun.isGuideStart == 0)
        {
            level = 3;
        }
        print(level);
        if (level == 0) {
            for (int i = 0; i < ctrl.fireType[type].fire01.Length; i++) {
                if (!ctrl.fireType[type].fire01[i].enabled) {
                    ctrl.fireType[type].fire01[i].enabled = true;
                }
            }
        }
        else if (level == 1) {
            for (int i = 0; i < ctrl.fireType[type].fire02.Length; i++) {
                if (!ctrl.fireType[type].fire02[i].enabled) {
                    ctrl.fireType[type].fire02[i].enabled = true;
                }
            }
        }
        else if (level == 2) {
            for (int i = 0; i < ctrl.fireType[type].fire03.Length; i++) {
                if (!ctrl.fireType[type].fire03[i].enabled) {
                    ctrl.fireType[type].fire03[i].enabled = true;
                }
            }
        }
        else if (level == 3) {
            for (int i = 0; i < ctrl.fireType[type].fire04.Length; i++) {
                if (!ctrl.fireType[type].fire04[i].enabled) {
                    ctrl.fireType[type].fire04[i].enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// Sets level 3 directly; if the level is already 3, nothing happens.
    /// </summary>
    public void FireFull() {
        if (pc[currentPC].fireLevel != 3) {
            pc[currentPC].fireLevel = 3;
            pcState = PCSTATE.initShoot;
        }
    }

    /// <summary>
    /// 主机的发射子弹等级的控制
    /// </summary>
    public void FireUp() {
        // Keeps the level in 0 to 3.
        if (pc[currentPC].fireLevel < 3) {     //3级后不在升级
            pc[currentPC].fireLevel += 1;
            pcState = PCSTATE.initShoot;
		}
    }

    /// <summary>
    /// Has no range check; a value outside 0 to 3 leaves the plane with no fire after initShoot.
    /// </summary>
    public void SetFire(int i) {
        pc[currentPC].fireLevel = i;
        pcState = PCSTATE.initShoot;
    }
  /// <summary>
  /// 降级
  /// </summary>
    public void FireDown() {
        // Stops at level 0.
        if (pc[currentPC].fireLevel > 0) {
            pc[currentPC].fireLevel -= 1;
            pcState = PCSTATE.initShoot;
        }
    }
  /// <summary>
  /// 获取主机的攻击力
  /// </summary>
    public int GetFireAtt() {
        return pc[currentPC].fireAtt;
    }

    /// <summary>
    /// Has no range check; the value is used as an index into PlaneCtrl.fireType.
    /// </summary>
    public void SetType(int i) {
        pc[currentPC].fireType = i;
        pcState = PCSTATE.initShoot;
    }

    public int GetType1() {
        return pc[currentPC].fireType;
    }


    /// <summary>
    /// buyPreFire -1 means nothing is saved, so a second purchase does not overwrite the saved
    /// level with 3.
    /// </summary>
    public void BuyFire() {
        if (pc[currentPC].buyPreFire == -1) {
            pc[currentPC].buyPreFire = pc[currentPC].fireLevel;
        }
        pc[currentPC].buyFire = 1;
        pc[currentPC].fireLevel = 3;
        pcState = PCSTATE.initShoot;
    }

    /// <summary>
    /// Works like BuyFire and also cycles the type 0, 1, 2, 0.
    /// </summary>
    public void ChangeType() {
        if (pc[currentPC].buyPreFire == -1) {
            pc[currentPC].buyPreFire = pc[currentPC].fireLevel;
        }
        pc[currentPC].buyFire = 1;
        pc[currentPC].fireLevel = 3;
        pc[currentPC].fireType += 1;
        if (pc[currentPC].fireType > 2) {
            pc[currentPC].fireType = 0;
        }
        pcState = PCSTATE.initShoot;
    }
    /// <summary>
    /// TypeUp and TypeDown keep the type within 0 to 2, and only set initShoot when it changes.
    /// </summary>
    public void TypeUp() {
        if (pc[currentPC].fireType < 2) {
            pc[currentPC].fireType += 1;
            pcState = PCSTATE.initShoot;
        }
    }

    public void TypeDown() {
        if (pc[currentPC].fireType > 0) {
            pc[currentPC].fireType -= 1;
            pcState = PCSTATE.initShoot;
        }
    }
    #endregion

    #region 技能
    //实例化护盾
    private Transform shieldTrans;
    GameObject skill;
    /// <summary>
    /// Reuses one bomb object, placed at the control position plus the prefab's own position as an
    /// offset, and then adds a shield.
    /// </summary>
    public void Skill() {
        if (skill == null) {
            skill = Instantiate(pc[currentPC].PCSkillPrefab, UIManager.UIManagerScript.control.position + pc[currentPC].PCSkillPrefab.transform.position, Quaternion.identity) as GameObject;
        }
        else {
            skill.transform.position = UIManager.UIManagerScript.control.position + pc[currentPC].PCSkillPrefab.transform.position;  //实例化超级炸弹
            skill.SetActiveRecursively(true);

        }
        InsShield();
    }

    /// <summary>
    /// Only one shield at a time, and it is destroyed 5 s after creation; calling again while it
    /// exists does not extend it.
    /// </summary>
    public void InsShield() {   //初始化护盾
        if (shieldTrans == null) {
            shieldTrans = Instantiate(shieldPrefab) as Transform;
            Invoke("DestroyShield", 5F);
        }
    }

    void DestroyShield() {
        if (shieldTrans) {
            Destroy(shieldTrans.gameObject);
        }
    }


    /// <summary>
    /// destroyNpcBullet is true from 2 s to 3 s after the call.
    /// </summary>
    public void DestroyBullet() { //打开关闭全屏销毁子弹
        Invoke("OnBullet", 2F);
        Invoke("OffBullet", 3F);
    }
    void OnBullet() {
        destroyNpcBullet = true;
    }
    void OffBullet() {
        destroyNpcBullet = false;

    }
    #endregion

	#region 僚机
    /// <summary>
    /// A nonzero WingmanTime marks the wingmen as busy and also counts down their shooting time.
    /// </summary>
    float WingmanTime;
    Transform[] wingmanObj = new Transform[2];
    PlaneCtrl[] wingmanCtrl = new PlaneCtrl[2];
    int wingmanType;
    string wingmanState;
    /// <summary>
    /// Drives the material's _Amount: it falls from 1 to 0 when the wingmen appear and rises back
    /// to 1 before they are destroyed.
    /// </summary>
    float amount = 0;
    /// <summary>
    /// Ignored while wingmen are active. The type argument becomes the wingmen's fire level.
    /// </summary>
    public void Wingman01(int type) {
        if (WingmanTime != 0) {
            return;
        }
        WingmanTime = 10;
        wingmanType = type;
        if (WingmanTime > 0 && wingmanObj[0] == null) {
            amount = 1;
            pc[currentPC].winmanMat.SetFloat("_Amount", 1);
            wingmanObj[0] = Instantiate(pc[currentPC].Wingman) as Transform;
            wingmanCtrl[0] = wingmanObj[0].GetComponent<PlaneCtrl>();
            wingmanObj[1] = Instantiate(pc[currentPC].Wingman) as Transform;
            wingmanCtrl[1] = wingmanObj[1].GetComponent<PlaneCtrl>();
            wingmanState = "init";
        }
    }

    /// <summary>
    /// States run init (fade in, 2 s at 0.5 per second), then shoot (one-frame fire setup), wait
    /// (10 s), dead (fire off), and destroy (fade out, 2 s, then removal). That is about 14 s in
    /// all.
    /// </summary>
    private void Wingman() {
        // With no plane, the wingmen are removed at once and the state resets, so Wingman01 can
        // start again.
        if (pcObj == null) {
            wingmanState = string.Empty;
            WingmanTime = 0;
            if (wingmanObj[0]) {
                Destroy(wingmanObj[0].gameObject);
            }
            if (wingmanObj[1]) {
                Destroy(wingmanObj[1].gameObject);
            }
            return;
        }
        if (wingmanObj[0]) {
            // Subtracting (-4,0,0) puts this wingman 4 units to +x; the next one sits 4 units to
            // -x.
            wingmanObj[0].position = pcObj.position - new Vector3(-4, 0, 0);
            wingmanCtrl[0].rotate.rotation = pcCtrl.rotate.rotation;
            wingmanObj[1].position = pcObj.position - new Vector3(4, 0, 0);
            wingmanCtrl[1].rotate.rotation = pcCtrl.rotate.rotation;
        }
        if (wingmanState == "init") {
            amount -= Time.deltaTime * 0.5f;
            if (amount < 0) {
                amount = 0;
                wingmanState = "shoot";
            }
            pc[currentPC].winmanMat.SetFloat("_Amount", amount);
        }
        else if (wingmanState == "shoot") {
            if (WingmanTime <= 0) {
                wingmanState = string.Empty;
                return;
            }         
            CloseFire(wingmanCtrl[0]);
            // The wingman's level comes from wingmanType and its type from the player's current
            // type.
            ChangeFireLevel(wingmanCtrl[0], wingmanType, pc[currentPC].fireType);
            CloseFire(wingmanCtrl[1]);
            ChangeFireLevel(wingmanCtrl[1], wingmanType, pc[currentPC].fireType);
            wingmanState = "wait";
        }
        else if (wingmanState == "wait") {
            WingmanTime -= Time.deltaTime;
            if (WingmanTime <= 0) {
                wingmanState = "dead";
            }
        }
        else if (wingmanState == "dead") {
            CloseFire(wingmanCtrl[0]);
            CloseFire(wingmanCtrl[1]);            
            wingmanState = "destroy";
        }
        else if (wingmanState == "destroy") {
            amount += Time.deltaTime * 0.5f;
            if (amount > 1) {
                amount = 1;
                if (wingmanObj[0]) {
                    Destroy(wingmanObj[0].gameObject);
                }
                if (wingmanObj[1]) {
                    Destroy(wingmanObj[1].gameObject);
                }
                wingmanState = string.Empty;
                WingmanTime = 0;
            }
            pc[currentPC].winmanMat.SetFloat("_Amount", amount);          
        }
    }

	#endregion    

}
