/*
 * Holds the game's shared state in static fields and acts as one persistent UI controller reached
 * through UIManagerScript. Awake fixes the time scale, keeps the object across scene loads and
 * opens the menu for uiState; Start loads PlayerPrefs data and reads SDKAffirm.txt. UpdateMenu
 * instantiates the prefab listed for each UISTATE under uiParent, while static helpers change
 * gold, score, enemy counts and achievement states. GameOver delays the win or fail screen, and
 * SaveData writes the same keys GetData reads.
 */
using UnityEngine;
using System.Collections;

public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Values index currentMenu, so that array must hold a menu for every state in this order.
    /// </summary>
    public enum UISTATE 
	{
		WaitStart,	
		MainMenu,		
		SelectPlane,		
		SelectLevels,
		Loading,		
		GameRun,		
		GamePause,		
		GameSetting,		
		GameWin,		
		GameFail,
		GameShop,
		Help,
		About,
        GameAchievement,
        Billing,
        Guide,      //指引
	}
	
    public GameObject ZhaDanEx;

	public AudioClip audioClip;//音频剪辑

    public AudioClip audioClipboom;//音频剪辑

    public GameObject ribenqi;

	public static int isGuideFinished = 0;

	public float scaleTime = 1.2f;
	
	public static int GameStartGolds;
	public static int GameWinGolds;
	
	[HideInInspector]
	public Transform npcTanks;
	[HideInInspector]
	public Transform npcPlanes;
	/// <summary>
	/// Init resets this to an empty array at each round start.
	/// </summary>
	public static Transform[] npcBoss = new Transform[0];
    public UIMenu[] currentMenu;
    public Transform uiParent;
    public Transform texEffectsParent;
	
	[HideInInspector]
	public Camera gameCamera;
    [HideInInspector]
    public Transform gameCameraTrans;
	public Camera uiCamera;
	
	
    [HideInInspector]
    public Transform control;
    [HideInInspector]
    public Control controlScript;
    public UISTATE uiState;
	public GuideType currentGuiType;
	[HideInInspector]
	public UISTATE preUIState;

	public static int[] planeUnlock = new int[4];
	public static int[] levelUnlock = new int[10];
	public static bool playMusic = false;
	public static int PlayMusicSave = 0;
	public static bool playSoundEffect = true;
	public static bool playShock = true;
	
	public static int gameFacilityValue = 2;
	public static int FacilityValue = 1;
	
	public static int curLevelID = 0;
	public static GameObject uiAnimaObj;
    public static UIManager UIManagerScript;
	
	/// <summary>
	/// Shared input lock: the panels ignore buttons while it is true and set it during their
	/// tweens.
	/// </summary>
	public static bool isClickButton;
    public static string UIFocus;
    public static string UIFocus1;
	public static int golds=0;
	public static int diamond=0;
	public static int score=0;
	
    public static bool stopMove = false;
	
	public Transform giftObj;
	[HideInInspector]
	public Transform curGiftObj;

	public static int[] enemyNum = new int[6];
	public static int[] getGiftTime = {70, 150, 400};
	public static int[] getGiftCoins = {100, 600, 1500};

	/// <summary>
	/// Update counts this down by one every two seconds of scaled time while it is above zero.
	/// </summary>
	public static int giftTime = 0;
	public static int getGiftIndex;

	private float giftT = 0;

	public static int buyGiftFinished = 0;

    public static Vector2 planeXY;
    public static int hitEnemyNum;

	public static bool bossOver = false;
    public static int ScreenNpcNum = 0;
    public static int skillPropType;
 
	public GameObject unlockLevelsObj;

	public static string SDKAffirm;

	public GameObject packagePrefab;

    public AudioClip [] music;

    /// <summary>
    /// Set by GameOver so repeat calls are ignored until GameWin or GameFail runs and clears it.
    /// </summary>
    public static bool over = false;
	
    /// <summary>
    /// UIManagerScript is set first so other scripts can reach this instance; the first menu is
    /// created here, before Start loads saved data.
    /// </summary>
    void Awake()
    {
        Time.timeScale = scaleTime;
		
        UIManagerScript = this;
		
        DontDestroyOnLoad(gameObject);
		
        UpdateMenu(uiState);
    }
	
	//********* NGUI弹出框消息******** //
	
	void ConfirmMessage(string result)
    {
		if (result == "Positive")
        {
			openAllLevels = 1;
			UIManagerScript.SaveData();
		}
	}

    /// <summary>
    /// skillPropType 4 adds five to each of the four skillNum entries, and 0 to 3 add five to that
    /// entry only, so type 2 with skillNum[2] at 3 gives 8. UIFocus is cleared whatever the answer.
    /// </summary>
    void SkillMessage(string result)
    {
        UIManager.UIFocus = string.Empty;
        if (result == "Positive")
        {
			if (skillPropType == 4)
            {
                skillNum[0] += 5;
                skillNum[1] += 5;
                skillNum[2] += 5;
                skillNum[3] += 5;
            }
            else
            {
                skillNum[skillPropType] += 5;
            }
			
			UIManager.UIManagerScript.SaveData();
        }
    }
	void SkillMessage1(string result)
    {
		if (result != "Positive")
        {
            UIManager.UIFocus = string.Empty;
        }
    }
	//NGUI****************  end *******************
 
	void SaveMusicState()
	{
		// Values other than 0 and 1 leave playMusic unchanged.
		if (PlayMusicSave == 1)
		{
			playMusic = true;
		}
		else if (PlayMusicSave == 0)
		{
			playMusic = false;
		}
	}

    IEnumerator Start()
    {
        // GetData must run first; openAllLevels is then forced to 1 whatever was saved, and
        // playMusic is rebuilt from the loaded PlayMusicSave.
        GetData();
		
		
		openAllLevels=1;
		
	
		SaveMusicState();
		
		string url;
		
		if(Application.platform == RuntimePlatform.Android)
		{
			
			url = Application.streamingAssetsPath + "/SDKAffirm.txt";
		}
		else
		{
			url = "file://" + Application.streamingAssetsPath + "/SDKAffirm.txt";
		}
		WWW www = new WWW(url);
		yield return www;
		// On a load error SDKAffirm keeps its previous value.
		if (www.error == null) 
		{
			SDKAffirm=www.text;
		}
	}
	
	public static int[] GameAchievement = new int[8];
	
	/// <summary>
	/// Moves an entry only from 0 to 1, so an entry at 1 or 2 is not reset; i must be 0 to 7.
	/// </summary>
	public static void ChangeAchievement(int i)
	{
		if (GameAchievement[i] == 0)
		{ 
			GameAchievement[i] = 1;
		}
	}
	
	public void InsGift(float depth)
	{
		// Only one gift object exists at a time; once it is destroyed Unity's null check passes
		// and a new one can be made.
		if (curGiftObj == null)
		{ 
			curGiftObj = Instantiate(giftObj) as Transform;
			curGiftObj.parent = uiParent;
			curGiftObj.localPosition = new Vector3(0, 0, depth);
			curGiftObj.localScale = Vector3.one;
		}
	}
	
	public static int openAllLevels = 1;
	public static int openLevels = 2;
	public static int[] skillNum = new int[4];
	
	public static int ActiveLevel2 = 0;
	
	public static int BillingState=0;
	
	public static int activateTip=0; //记录删除全部关卡验证是否第一次显示状态
	
	/// <summary>
	/// Each call adds a new instance of unlockLevelsObj under uiParent at z -10.
	/// </summary>
	public void InsUnlockLevels()
	{
		GameObject unlockLevels = Instantiate(unlockLevelsObj) as GameObject;
		unlockLevels.transform.parent = uiParent;
		unlockLevels.transform.localPosition = new Vector3(0, 0, -10);
		unlockLevels.transform.localScale = Vector3.one;
		
	}
	public static bool isRequireSlow=true;

    public static int packageStates = 1;//分包状态

    void Update()
	{
		if(giftTime > 0)
		{
			// giftT collects scaled time; once past 2 it restarts at 0 and giftTime drops by one,
			// so giftTime 3 reaches 0 after about 6 seconds.
			giftT += Time.deltaTime;
			if(giftT > 2)
			{
				giftT = 0;
                
                giftTime--;
               
			}
			
		}
	}
    private static string [] AchievementTip = {
                                         "恭喜获得新兵报到成就",
                                         "恭喜获得救世主成就",
                                         "恭喜获得第一滴血成就",
                                         "恭喜获得重生成就",
                                         "恭喜获得充值成就",
                                         "恭喜获得破坏之王成就",
                                         "恭喜获得空中霸主成就",
                                         "恭喜获得传奇机械成就"
                                        };

    public static bool isGuidePlaneMove = false;

    /// <summary>
    /// Resets per-round counters and finds the scene objects tagged Control, PlaneTag and TankTag
    /// again; each must exist or reading transform throws. It ends by putting the player manager
    /// into its birth state.
    /// </summary>
    public void Init()
	{
		ScreenNpcNum = 0;
		
		bossOver = false;
        npcBoss = null;
        npcBoss = new Transform[0];
		
		for (int i = 0; i < enemyNum.Length; i++) 
		{
            enemyNum[i] = 0;	
		}
		
        UIManagerScript.gameCamera = Camera.mainCamera;
		
        UIManagerScript.gameCameraTrans = UIManagerScript.gameCamera.transform;

        UIManagerScript.control = GameObject.FindGameObjectWithTag("Control").transform;
		
        UIManagerScript.controlScript = UIManagerScript.control.GetComponent<Control>();

        UIManagerScript.npcPlanes = GameObject.FindGameObjectWithTag("PlaneTag").transform;
		
        UIManagerScript.npcTanks = GameObject.FindGameObjectWithTag("TankTag").transform;

        PCManager.PCManagerScript.pcState = PCManager.PCSTATE.birth;
    }

    /// <summary>
    /// Index -1 keeps the current clip. With music off the clip is still swapped before stopping,
    /// so turning music on later plays the latest track.
    /// </summary>
    public void PlayMusic(int index)
    {
		if (playMusic)
		{
			if (index != -1)
			{
				audio.clip = music[index];
			}
			if (!audio.isPlaying)
			{
				audio.Play();
				audio.loop = true;
			}
		}
		else
		{
			if (index != -1)
			{
				audio.clip = music[index];
			}
			audio.Stop();
		}
    }
	/// <summary>
	/// Plays only while playMusic is true.
	/// </summary>
	public static void PlaySound(AudioClip clip, float volume )
	{
		if (playMusic )
		{
			NGUITools.PlaySound(clip, volume);
		}
	}

    /// <summary>
    /// Achievement 6 is flagged once the running score reaches 200000.
    /// </summary>
    public static void AddScore(int Score)
    {
        score += Score;
        if (score >= 200000)
        {
            ChangeAchievement(6);
        }
    }

	/// <summary>
	/// When the level-select panel exists its Coins/Label text is refreshed, so golds 300 plus 500
	/// shows c800.
	/// </summary>
	public static void AddGold(int Gold)
	{
		golds += Gold;
		if (GameObject.Find("SelectLevels_new(Clone)") != null) 
		{
			GameObject.Find("Coins/Label").GetComponent<UILabel>().text = "c"+golds;

		}
     }
     public static void AddDiamond(int Diamond)
	 {
       diamond += Diamond;
      
     }

    /// <summary>
    /// id must be 0 to 5 to fit enemyNum; the total hit count flags achievement 5 at 2000.
    /// </summary>
    public static void AddEnemy(int id)
    {
        hitEnemyNum++;
        if (hitEnemyNum >= 2000)
        {
            ChangeAchievement(5);
        }
        enemyNum[id]++;
        
    }
	
	/// <summary>
	/// Subtracts only when the balance covers the cost: golds 100 with Gold 150 returns false and
	/// leaves 100, while Gold 100 returns true and leaves 0.
	/// </summary>
	public static bool LessGold(int Gold)
	{
		if (golds - Gold >= 0)
		{
			golds -= Gold;
			return true;
		}
		return false;
	}
	
	public static bool LessDiamond(int Diamond)
	{
		if (diamond - Diamond >= 0)
		{
			diamond -= Diamond;
			return true;
		}
		return false;
	}

    /// <summary>
    /// bossOver is set on a win even when the over guard then returns. Invoke delays use scaled
    /// time, so with scaleTime 1.2 the 8-unit win delay is about 6.7 real seconds.
    /// </summary>
    public void GameOver(UISTATE state)
    {
        if (state == UISTATE.GameWin)
        {
			bossOver = true;
		}
        if (over == true) return;
        if (state == UISTATE.GameFail) 
		{
			Time.timeScale = UIManagerScript.scaleTime;   //游戏镜头正常
			GameRun.gamerun.SendMessage("CancleShow", SendMessageOptions.DontRequireReceiver);
			isRequireSlow = false;
			Invoke("GameFail",4f);
		}
		else if (state == UISTATE.GameWin)
		{
			Time.timeScale = UIManagerScript.scaleTime;   //游戏镜头正常
			GameRun.gamerun.SendMessage("CancleShow", SendMessageOptions.DontRequireReceiver);
			isRequireSlow = false;
			Invoke("GameWin",8f);
			
			// Only one win tip is created, parented under texEffectsParent.
			if(winTipObj == null)
			{
				winTipObj = Instantiate(winTipPrefab) as Transform;
				winTipObj.parent = texEffectsParent;
				winTipObj.localPosition = new Vector3(0, 0, 0);
				   	
			}
			
			   	
		}

        over = true;
    }

    /// <summary>
    /// Schedules GameWin after 3 units of scaled time without going through GameOver.
    /// </summary>
    public void BossDead()
    {
        Invoke("GameWin", 3f);  //击杀Boss成功 延时展示金币界面
    }


    /// <summary>
    /// Saves before showing the win menu and clears over so the next GameOver is accepted.
    /// </summary>
    private void GameWin()
    { 
    	SaveData();
        UpdateMenu(UISTATE.GameWin);
        over = false;
    }
	
	//游戏结束提示画面
	
    private void GameFail()
    {
        UpdateMenu(UISTATE.GameFail); //展示游戏失败画面
        over = false;
    }
	
	public void UpdateMenu(UISTATE state)
	{

        // preUIState records where the player came from, and Achievement reads it to choose where
        // to return. The old menu instance is not destroyed here; the shown panels destroy
        // themselves when they leave.
        preUIState = uiState;
        uiState = state; //改变当前所处状态 展示游戏相应ui界面~
        // The new instance is stored in the same currentMenu entry, placed at that entry's depth
        // on z with unit scale.
        currentMenu[(int)uiState].menu = Instantiate(currentMenu[(int)uiState].obj) as Transform;   
        currentMenu[(int)uiState].menu.parent = uiParent;
        currentMenu[(int)uiState].menu.localPosition = new Vector3(0, 0, currentMenu[(int)uiState].depth);
        currentMenu[(int)uiState].menu.localScale = new Vector3(1f, 1f, 1f);
		
	}
	
	void OnApplicationPause()
        {
		// Only a running game with GameRun.isGuideStart equal to 1 opens the pause menu.
		if (uiState == UISTATE.GameRun && GameRun.isGuideStart == 1)
		{
            UpdateMenu(UISTATE.GamePause);
		}
	}
	
	public void changeDiamondInSelectLevel()
	{
		GameObject select = GameObject.Find("SelectLevels_new(Clone)");
		if (select != null) 
		{
			select.SendMessage("ChangeDiamond", SendMessageOptions.RequireReceiver);
		}
	}

	
	public void QuitGame()
	{
		SaveData();
		Application.Quit();
	}
	
	
	public void change1yuanstate()
	{
		// A Shop(Clone) object must exist, or Find returns null and SendMessage throws.
		GameObject shop=GameObject.Find("Shop(Clone)");
		shop.SendMessage("change1yuanState");	
	}
	
	///////存储游戏数据
	
    public void GetData()
	{   
		//玩家技能购买记录
		buyGiftFinished = PlayerPrefs.GetInt("buyGiftFinished", 0);
        //新手指引记录
		isGuideFinished = PlayerPrefs.GetInt("Guide", 0);
        //音效记录
		PlayMusicSave = PlayerPrefs.GetInt("playMusicSave", 1);
		//是否删除全部关卡标记stateactive
		ActiveLevel2=PlayerPrefs.GetInt("setactive2", 0);
		// Index 0 of planeUnlock and levelUnlock is always 1 and never read from PlayerPrefs;
		// other indexes default to 0.
		for(int x=0;x<planeUnlock.Length;x++)
		{
			if (x == 0)
            {
				planeUnlock[x] =1;
			}
			else
			{
				planeUnlock[x] = PlayerPrefs.GetInt("planeUnlock"+x, 0);
			}
		}
		for(int x=0;x<levelUnlock.Length;x++)
		{
			if (x == 0)
            {
				levelUnlock[x] =1;
			}
			else
			{
				levelUnlock[x] = PlayerPrefs.GetInt("levelUnlock"+x, 0);
			}
		}       
		//玩家数据
        for (int i = 0; i < PCManager.PCManagerScript.pc.Length; i++)
		{
			PCManager.PCManagerScript.pc[i].fireLevel = PlayerPrefs.GetInt("fireLevel"+i, 0);
			PCManager.PCManagerScript.pc[i].fireType = PlayerPrefs.GetInt("fireType"+i, 0);
			// Attack, dodge and armor fall back to the values already on each pc entry when no key
			// is saved.
			PCManager.PCManagerScript.pc[i].fireAtt = PlayerPrefs.GetInt("fireAtt"+i, PCManager.PCManagerScript.pc[i].fireAtt);
			PCManager.PCManagerScript.pc[i].dodgeAtt = PlayerPrefs.GetInt("dodgeAtt"+i, PCManager.PCManagerScript.pc[i].dodgeAtt);
			PCManager.PCManagerScript.pc[i].armorAtt = PlayerPrefs.GetInt("armorAtt"+i, PCManager.PCManagerScript.pc[i].armorAtt);
			PCManager.PCManagerScript.pc[i].buyFire= PlayerPrefs.GetInt("buyFire"+i, 0);
			PCManager.PCManagerScript.pc[i].buyPreFire= PlayerPrefs.GetInt("buyPreFire"+i, -1);
		}
		//游戏设置数据
		
		gameFacilityValue = PlayerPrefs.GetInt("gameFacilityValue",1);
		FacilityValue = PlayerPrefs.GetInt("FacilityValue", 1);
		
        golds = PlayerPrefs.GetInt("golds", 0);
        diamond = PlayerPrefs.GetInt("diamonds", 0);
        score = PlayerPrefs.GetInt("score", 0);
        hitEnemyNum=PlayerPrefs.GetInt("hitEnemyNum", 0);
		
		for (int i=0;i< GameAchievement.Length;i++)
		{
			GameAchievement[i] = PlayerPrefs.GetInt("GameAchievement"+i, 0);
		}
		
		// openAllLevels, activateTip and skillNum also fall back to their current values.
		openAllLevels = PlayerPrefs.GetInt("openAllLevels", openAllLevels);
		activateTip=PlayerPrefs.GetInt("activateTip", activateTip);
		for (int i=0; i<skillNum.Length;i++)
		{
			skillNum[i] = PlayerPrefs.GetInt("skillNum"+i, skillNum[i]);
		}

    }
	
    public void SaveData()
    {
		
		
		PlayerPrefs.SetInt("buyGiftFinished", buyGiftFinished);
		PlayerPrefs.SetInt("Guide", isGuideFinished);
		// PlayMusicSave is taken from playMusic here, so the music switch persists through the key
		// GetData reads.
		PlayMusicSave = playMusic ? 1 : 0;
		PlayerPrefs.SetInt("playMusicSave", PlayMusicSave);
		PlayerPrefs.SetInt("setactive2", ActiveLevel2);
		for(int x=0;x<levelUnlock.Length;x++)
		{
			PlayerPrefs.SetInt("levelUnlock"+x, levelUnlock[x]);
		}
		for(int x=0;x<planeUnlock.Length;x++)
		{			
			PlayerPrefs.SetInt("planeUnlock"+x, planeUnlock[x]);
		}
        for(int i=0;i<PCManager.PCManagerScript.pc.Length;i++)
		{
			PlayerPrefs.SetInt("fireLevel"+i, PCManager.PCManagerScript.pc[i].fireLevel);
			PlayerPrefs.SetInt("fireType"+i, PCManager.PCManagerScript.pc[i].fireType);
			PlayerPrefs.SetInt("fireAtt"+i, PCManager.PCManagerScript.pc[i].fireAtt);
			PlayerPrefs.SetInt("dodgeAtt"+i, PCManager.PCManagerScript.pc[i].dodgeAtt);
			PlayerPrefs.SetInt("armorAtt"+i, PCManager.PCManagerScript.pc[i].armorAtt);
			PlayerPrefs.SetInt("buyFire"+i, PCManager.PCManagerScript.pc[i].buyFire);
			PlayerPrefs.SetInt("buyPreFire"+i, PCManager.PCManagerScript.pc[i].buyPreFire);
		}
		
		PlayerPrefs.SetInt("gameFacilityValue", gameFacilityValue);
		PlayerPrefs.SetInt("FacilityValue", FacilityValue);
		
        PlayerPrefs.SetInt("golds", golds);
        PlayerPrefs.SetInt("diamonds", diamond);
        PlayerPrefs.SetInt("score", score);
        PlayerPrefs.SetInt("hitEnemyNum", hitEnemyNum);
		
		for (int i=0;i< GameAchievement.Length;i++)
		   {
		    PlayerPrefs.SetInt("GameAchievement"+i, GameAchievement[i]);
		   }
		
		PlayerPrefs.SetInt("openAllLevels", openAllLevels);
		PlayerPrefs.SetInt("activateTip", activateTip);
		for (int i=0;i< skillNum.Length;i++)
		   {
		    PlayerPrefs.SetInt("skillNum"+i, skillNum[i]);
		   }

        
		
    }
	/// <summary>
	/// Prefab that GameOver shows once on a win; winTipObj holds the live instance.
	/// </summary>
	public Transform winTipPrefab;
    private Transform winTipObj;

    [HideInInspector]
    public static Transform pcPosition;
}
