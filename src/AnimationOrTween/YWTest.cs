/*
 * Holds debug and effect MonoBehaviours plus shared enums. YWTest maps single key presses to debug
 * actions on the static UIManager and PCManagerScript state, and shows its static str string on
 * screen. FunctionEnable hides "pcPosition" while the UI is in SelectPlane, and shows it again
 * when a button message destroys the component's object. The WFX classes handle effect lifetime,
 * random facing, particles spawned where the mouse clicks, light flicker and camera-facing
 * particle meshes. The enums list event kinds, guide steps, tween direction and trigger options,
 * and particle settings for Xft.
 */
using UnityEngine;
using System.Collections;
using static PCManager;
using System;

public class YWTest : MonoBehaviour
{

	public bool showGUI = true;

	/// <summary>
	/// Static so any code can write it; OnGUI draws it in a large label 55 pixels from the top
	/// while showGUI is true.
	/// </summary>
	public static string str = string.Empty;
	public static string str1 = string.Empty;
	public static string str2 = string.Empty;

	void Start()
	{
		// Joins the year and the day of month with no separator between them.
		Debug.Log (DateTime.Now.Year + string.Empty + DateTime.Now.Day);
	}

	void OnGUI()
	{
		if (showGUI)
		{
			GUI.Label(new Rect(1, 55, 2000, 5000), str);
		}
	}

	// Update is called once per frame
	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Alpha8)) {
			// Alpha8 makes the player invincible, restores the time scale to UIManager's scaleTime
			// and clears both slow-down flags.
			PCManagerScript.pcState = PCSTATE.invincible;
			Time.timeScale = UIManager.UIManagerScript.scaleTime;
			UIManager.isClickButton = false;
			UIManager.isRequireSlow = false;
		}
		if (Input.GetKeyDown (KeyCode.O)) {
			print (UIManager.planeXY);
		}
		if (Input.GetKeyDown (KeyCode.P)) {
			// Erases every saved PlayerPrefs key.
			PlayerPrefs.DeleteAll();
		}
		if (Input.GetKeyDown(KeyCode.Alpha4)) {
			// Alpha4 freezes game time, Alpha5 runs it a hundred times faster, and Alpha6 sets it
			// back to normal.
			Time.timeScale = 0;
		}
		if (Input.GetKeyDown(KeyCode.Alpha5)) {
			Time.timeScale = 100;
		}
		if (Input.GetKeyDown(KeyCode.Alpha6)) {
			Time.timeScale = 1;
		}
		if (Input.GetKeyDown (KeyCode.K)) {
			// The flag is set before the menu switches to GamePause.
			UIManager.isClickButton = true;
			UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GamePause);
		}
		if (Input.GetKeyDown (KeyCode.F)) {
			print ("preUIstate : " + UIManager.UIManagerScript.preUIState + " ;   UIstate : " + UIManager.UIManagerScript.uiState + "  *******   PCstate : " + PCManagerScript.pcState + "  ********   UIGuiType  : " + UIManager.UIManagerScript.currentGuiType + " PCID : " + PCManagerScript.currentPC + "  ********   钻石  : " + UIManager.diamond + "   **  金币： " + UIManager.golds);
		}
		if (Input.GetKeyDown (KeyCode.W)) {
			UIManager.isGuideFinished = 1;
		}
		if(Input.GetKeyDown(KeyCode.D))
		{
			// Two separate hits of 110 and 30 arrive in the same frame.
			PCManagerScript.PCApplyDamage(110);
			PCManagerScript.PCApplyDamage(30);
		}
		if(Input.GetKeyDown(KeyCode.Alpha2))
		{
			Debug.Log("ELSANO : 22");
			UIManager.diamond += 20;
		}
		if(Input.GetKeyDown(KeyCode.G))
		{
			Debug.Log("ELSANO  : StopMove");
		}
		if ( Input.GetKeyDown(KeyCode.L) )
		{
			UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.SelectPlane);
		    // GameObject.Find runs in the same frame as UpdateMenu, so it finds the panel only if
		    // UpdateMenu has already instantiated it under that clone name.
		    GameObject selectPlane = GameObject.Find ("SelectPlane_new(Clone)");
			TweenPosition twPos = GameObject.Find("SelectPlane_new(Clone)/AddAttPanel/AddAttPanel").GetComponent<TweenPosition>();
			// A short duration makes the add-attribute panel's tween finish almost at once before
			// "Buy" is sent; DontRequireReceiver means a missing handler raises no error.
			twPos.duration = 0.05f;
			selectPlane.SendMessage("ButtonMessage","Buy",  SendMessageOptions.DontRequireReceiver);
			Debug.Log("ELSANO   : L");
		}
	}
    


}

public class FunctionEnable : MonoBehaviour {
    GameObject pcPos;
    void Start()
    {
		// pcPos is assigned only in SelectPlane; in any other state it stays null and
		// ButtonMessage skips restoring it.
		if ( UIManager.UIManagerScript.uiState == UIManager.UISTATE.SelectPlane )
		{
		    pcPos = GameObject.Find ("pcPosition");
			pcPos.SetActive(false);
		}
    }
    void Update()
    {
		if ( Input.GetKeyDown( KeyCode.Escape ) )
		{
			// Escape takes the same path as a "Return" button.
			ButtonMessage( "Return" );
		}
    }
    
    /// <summary>
    /// Every message destroys this object, whatever its value; only "Quit" also calls QuitGame
    /// first.
    /// </summary>
    void ButtonMessage(string str)
    {
		if( str == "Quit" )
		{
	    	UIManager.UIManagerScript.QuitGame();
			Debug.Log("ELSANO : Quit");
		}
		// Unity's GameObject bool test is false for null or destroyed objects.
		if (pcPos) {
						pcPos.SetActive (true);
				}
		Destroy( gameObject );
    }
    
}
//THIS SCRIPT WILL KILL THIS OBJECT AFTER A CERTAIN TIME
public class WFX_Demo_DeleteAfterDelay : MonoBehaviour
{
	//Seconds before destroying the object
	public float delay = 1.0f;

	void Update()
	{
		// Counts down by frame time and destroys the object once the delay drops below zero, so a
		// delay of 1.0 at 60 fps lasts about 61 frames.
		delay -= Time.deltaTime;
		if (delay < 0) {
			Destroy(gameObject);
		}
	}
}
public class WFX_Demo_RandomDir : MonoBehaviour
{
	public Vector3 min = new Vector3(0, 0, 0);
	public Vector3 max = new Vector3(0, 360, 0);

	/// <summary>
	/// Each axis gets a float from its own min to max range, so the defaults only spin the object
	/// around Y, from 0 to 360 degrees.
	/// </summary>
	void Awake()
	{
		//Rotation in given range

		transform.eulerAngles = new Vector3(
			UnityEngine.Random.Range(min.x, max.x),
			UnityEngine.Random.Range(min.y, max.y),
			UnityEngine.Random.Range(min.z, max.z)
		);
	}
}
public class WFX_Demo_Wall : MonoBehaviour
{
	public WFX_Demo demo;

	void OnMouseDown()
	{
		RaycastHit hit = new RaycastHit();

		// Only this object's own collider is tested, up to 9999 units away. The spawned particle's
		// forward axis is turned to match the surface normal at the hit point.
		if (collider.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 9999)) {
			GameObject particle = demo.spawnParticle();
			particle.transform.position = hit.point;
			particle.transform.rotation = Quaternion.FromToRotation(Vector3.forward, hit.normal);
		}
	}
}
[RequireComponent(typeof(ParticleSystem))]
public class WFX_AutoDestructShuriken : MonoBehaviour
{
	public bool OnlyDeactivate;
	
	void OnEnable()
	{
		// OnEnable restarts the check each time a deactivated object is reused.
		StartCoroutine("CheckIfAlive");
	}

	/// <summary>
	/// Polls every half second; IsAlive(true) also counts child systems. OnlyDeactivate keeps the
	/// object for reuse instead of destroying it.
	/// </summary>
	IEnumerator CheckIfAlive ()
	{
		while(true) 
		{
			yield return new WaitForSeconds(0.5f);
			if (!particleSystem.IsAlive(true)) 
			{
				if(OnlyDeactivate)
					gameObject.SetActive(false);
				else
					GameObject.Destroy(gameObject);
				break;
			}
		}
	}
}
[RequireComponent(typeof(Light))]
public class WFX_LightFlicker : MonoBehaviour
{
	private float timer;
	public float time = 0.05f;
	

	void Start ()
	{
		timer = time;
		StartCoroutine("Flicker");
	}
	
	/// <summary>
	/// Toggles the light, then waits frames until the timer runs out. With time 0.05 at 60 fps,
	/// about 0.0167 is taken each frame, so a toggle comes about every three frames. Each decrement
	/// happens before the yield.
	/// </summary>
	IEnumerator Flicker()
	{
		while(true)
		{
			light.enabled = !light.enabled;
			while(true)
			{
				timer -=  Time.deltaTime;
				yield return null;
				if(timer <= 0){
					timer = time;
					break;
				}
			}
		}
	}
}

[RequireComponent(typeof(ParticleSystemRenderer))]
public class WFX_ParticleMeshBillboard : MonoBehaviour
{	
    private Mesh mesh;
    private Vector3[] vertices;
    private Vector3[] rvertices;
    
    void Awake()
    {
        // Copies the renderer's mesh so that rewriting its vertices leaves the shared asset
        // unchanged.
        mesh = (Mesh)Instantiate(gameObject.GetComponent<ParticleSystemRenderer>().mesh);
        gameObject.GetComponent<ParticleSystemRenderer>().mesh = mesh;

        vertices = new Vector3[mesh.vertices.Length];
        // Keeps the original vertices as the base for every frame's rotation.
        for(int i=0; i < vertices.Length; i++) vertices[i] = mesh.vertices[i];
        
        rvertices = new Vector3[vertices.Length];
    }
    
    void OnWillRenderObject()
    {
        if(mesh == null || Camera.current == null) return;
        
        // Vertices are turned to face the camera, then the inverse of the object's rotation is
        // applied to cancel it. The rendered mesh then lines up with the camera whatever the
        // transform's rotation is. This runs for each camera that renders the object.
        Quaternion rot = Quaternion.LookRotation(Camera.current.transform.forward, Camera.current.transform.up);
        Quaternion irot = Quaternion.Inverse(transform.rotation);
        
        for(int i=0; i < rvertices.Length; i++)
        {
            rvertices[i] = rot * vertices[i];
            rvertices[i] = irot * rvertices[i];
        }
        
        mesh.vertices = rvertices;
    }
}
public enum XEventType
{
    CameraShake,
    Sound,
    Light,
    CameraEffect,
    TimeScale
}
public enum GuideType
{
    start,
    fingerMoveAnimation,
    fingerUp,
    fingerUpAnimation,
    getProp,
    nextText,
    useBombSkill,
    useWingmanSkill
}
/// <summary>
/// Lists the camera effects one by one, where XEventType groups them into a single CameraEffect.
/// </summary>
public enum XftEventType
{
    CameraShake,
    Sound,
    Light,
    CameraRadialBlur,
    CameraGlow,
    CameraRadialBlurMask,
    CameraColorInverse,
    TimeScale
}
namespace AnimationOrTween
{
    
    /// <summary>
    /// Reverse and Forward hold -1 and 1; DisableCondition uses the same numbers for its reverse
    /// and forward cases.
    /// </summary>
    public enum Direction
    {
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }

    
    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }

    
    public enum EnableCondition
    {
        DoNothing = 0,
        EnableThenPlay = 1,
    }

    
    public enum Trigger
    {
        OnClick,
        OnHover,
        OnPress,
        OnHoverTrue,
        OnHoverFalse,
        OnPressTrue,
        OnPressFalse,
        OnActivate,
        OnActivateTrue,
        OnActivateFalse,
        OnDoubleClick,
        OnSelect,
        OnSelectTrue,
        OnSelectFalse,
    }
}

namespace Xft
{
    /// <summary>
    /// 影响器类型
    /// </summary>
    public enum AFFECTORTYPE
    {
        // 旋转
        RotateAffector = 0,
        // 设置UV
        UVAffector,
        // 随机UV
        UVRotAffector,
        // 缩放
        ScaleAffector,
        // 颜色
        ColorAffector,
        // 重力影响
        GravityAffector,
        // 爆炸影响
        BombAffector,
        // 力场影响，引力、斥力
        AirFieldAffector,
        // 喷射
        JetAffector,
        // 漩涡影响
        VortexAffector,
        // Noise
        TurbulenceAffector,
        // Drag
        DragAffector,

    }
    /// <summary>
    /// Sphere tests against a sphere; CollisionLayer tests against a chosen layer.
    /// </summary>
    public enum COLLITION_TYPE
    {
        // 球
        Sphere = 0,
        // 自定义层
        CollisionLayer,
    }
    /// <summary>
    /// 生成方式
    /// </summary>
    public enum EEmitWay
    {
        ByRate = 0, //速率生成

        ByDistance, //距离生成

        ByCurve, //Z曲线生成
    }

    public enum DIRECTION_TYPE
    {
        Planar = 0,
        Cone,
        Sphere,
        Cylindrical,
    }
    /// <summary>
    /// 发射点类型
    /// </summary>
    public enum EMITTYPE
    {
        POINT = 0,

        BOX,

        SPHERE,

        CIRCLE,

        LINE,

        Mesh,
    };
    /// <summary>
    /// 爆炸类型
    /// </summary>
    public enum BOMBTYPE
    {
        Planar = 0,
        Spherical,
        Cylindrical,
    }
    /// <summary>
    /// 爆炸衰减
    /// </summary>
    public enum BOMBDECAYTYPE
    {
        None = 0,
        Linear,
        Exponential,
    }
    public enum COLOR_CHANGE_TYPE
    {
        Constant = 0,
        Gradient,
        Random,

    }
    public enum COLOR_GRADUAL_TYPE
    {
        CLAMP = 0,
        LOOP,
        REVERSE,
        CURVE,
    }
}
