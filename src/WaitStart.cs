/*
 * Runs the start screen. On start it plays music track 0, caches the start button's material and
 * releases the click lock, and after a delay it shows the achievement badge. Each frame it spins
 * the star, opens a quit panel on Escape and, during the fade, writes the tweened value into the
 * shader. Pressing "Start" locks buttons, plays the scale tween and a 1-second iTween fade; when
 * the fade completes, the game moves to plane select and the screen destroys itself. "operation"
 * folds or unfolds a side menu through a rotation tween, alpha and position tweens and colliders,
 * and the click lock blocks input while it moves.
 */
using UnityEngine;
using System.Collections;

public class WaitStart : MonoBehaviour {
	public Transform   star;
	public Transform   ring;
	public TweenScale  ScaleStart;
	public GameObject  operation;
	public UITexture   achievment2;
	public TweenAlpha[]      UnfoldAlpha;
	public TweenPosition[]   UnfoldPosition;
	public BoxCollider[]     UnfoldBoxCollider;
	/// <summary>
	/// Tells AnimaFinish which animation ended: "" or "init" only releases the click lock, and
	/// "Start" moves to plane select.
	/// </summary>
	private string     curButton = "init";
	
	private Material   ScaleStart_Material;
	public GameObject quitPrefab;
	
	/// <summary>
	/// Holds the latest value from the iTween ValueTo, which runs from 2 down to 0; fadeOut writes
	/// it to the shader every frame while isFadeOut is true.
	/// </summary>
	private float      itweenValue;
	private bool       isFadeOut;
	/// <summary>
	/// Becomes true only when the unfold rotation finishes and false when the fold finishes, and
	/// decides which of the two the "operation" button starts.
	/// </summary>
	private bool       isUnfold;	
	
	void Awake() 
	{
	}
	
	/// <summary>
	/// The badge is shown (alpha 1) if any GameAchievement entry equals 1, and hidden otherwise.
	/// </summary>
	void changeAchievment() {
		achievment2.alpha = 0;
		for(int i = 0; i < UIManager.GameAchievement.Length; i++) {
			if(UIManager.GameAchievement[i] == 1) {
				achievment2.alpha = 1;
				return;
			}
		}
	}
	
	void QuitGame() {

		// Creates the quit panel under the UI root at unit scale and z -200.
		GameObject quitPanel = (GameObject)Instantiate (quitPrefab);
		quitPanel.transform.parent = UIManager.UIManagerScript.uiParent;
		quitPanel.transform.localScale = Vector3.one;
		quitPanel.transform.localPosition = new Vector3(0, 0, -200);
	}
	
	/// <summary>
	/// The achievement badge is set only after a 0.5 s delay.
	/// </summary>
	IEnumerator Start() {
		UIManager.UIManagerScript.PlayMusic(0);
		// Cached so that fadeOut can set its _Value property every frame.
		ScaleStart_Material = ScaleStart.gameObject.GetComponent<UITexture>().material;
		// The tagged animation object is searched for only if no earlier screen has stored it.
		if(UIManager.uiAnimaObj == null) {
			UIManager.uiAnimaObj = GameObject.FindGameObjectWithTag("UIAnimaTag");
		}
		
		UIManager.isClickButton = false;
		yield return new WaitForSeconds (0.5f);
		
		changeAchievment();
	}
	
	void Update () {

		if(Input.GetKeyDown (KeyCode.Escape)) {
			QuitGame();	
		}
		// Spins the star -61.8 degrees per second around z.
		star.Rotate (new Vector3(0, 0, Time.deltaTime * (-61.8f)));
		
		if(isFadeOut) {
			fadeOut();
		}
		
	}
	
	
	void LateUpdate () {
	}
	
	void AnimaFinish () {
		switch (curButton) {
			case "":
			case "init":
				UIManager.isClickButton = false;
				break;
			case "Start":
				UIManager.UIManagerScript.UpdateMenu (UIManager.UISTATE.SelectPlane);
				Destroy(gameObject);
				break;
		}
		
		curButton = string.Empty;
	}
	
	void itweenUpdate (float p) {
		itweenValue = p;
	}
	
	/// <summary>
	/// Called by iTween when the 1-second fade ends: it stops fadeOut, switches to plane select and
	/// removes this screen.
	/// </summary>
	void itweenComplete () {
		isFadeOut = false;
		UIManager.UIManagerScript.UpdateMenu (UIManager.UISTATE.SelectPlane);
		Destroy (gameObject);
	}
	/// <summary>
	/// Colliders are enabled only once the unfold rotation has finished, while folding disables
	/// them at once in ButtonMessage.
	/// </summary>
	void UnfoldFinished () {
		UIManager.isClickButton = false;
		foreach(BoxCollider b in UnfoldBoxCollider) {
			b.enabled = true;
		}
		isUnfold = true;
	}
	
	void FoldFinished () {
		UIManager.isClickButton = false;
		isUnfold = false;
	}
	
	/// <summary>
	/// Locks clicks and rotates the operation object to z -60 over 0.382 seconds; UnfoldFinished,
	/// called on this object, releases the lock.
	/// </summary>
	void UnfoldITweenOperation () {
		UIManager.isClickButton = true;
		
		iTween.RotateTo (operation, iTween.Hash ("z", -60, 
		                                         "time", 0.382f, 
		                                         "easetype", iTween.EaseType.linear, 
		                                         "oncompletetarget", gameObject,
		                                         "oncomplete", "UnfoldFinished"));
	}
	
	void FoldITweenOperation () {
		UIManager.isClickButton = true;
		iTween.RotateTo (operation, iTween.Hash ("z", 0, 
		                                         "time", 0.382f, 
		                                         "easetype", iTween.EaseType.linear, 
		                                         "oncompletetarget", gameObject,
		                                         "oncomplete", "FoldFinished"));
	}
	
	void startITween () {
		isFadeOut = true;
		// The onupdate and oncomplete callbacks go to this gameObject, which is the tween's own
		// target.
		iTween.ValueTo (gameObject, iTween.Hash ("time", 1f, "from", 2f, "to", 0, "easetype", iTween.EaseType.linear, "onupdate", "itweenUpdate", "oncomplete", "itweenComplete"));
	}
	
	void ButtonMessage(string name) {
		// Every button is ignored while the lock is set; only "Start" and "operation" set the lock
		// themselves.
		if (UIManager.isClickButton) {
			return;
		}
		switch(name) {
			case "Start":
				curButton = name;
				UIManager.isClickButton = true;
				ScaleStart.Play (true);
				startITween ();
				// setSimType runs only while SimType still reads "-1", while setSendCode runs on
				// every "Start" press.
				if (MM.SimType.Equals ("-1")) {
                    MM.setSimType();
                }
				MM.setSendCode();
				break;
			case "beauty":
				UIManager.UIManagerScript.InsUnlockLevels();
				break;
			case "operation":
				if(isUnfold) {
					FoldITweenOperation ();
					foreach(TweenAlpha a in UnfoldAlpha) {
						a.Play(false);
					}
					foreach(TweenPosition p in UnfoldPosition) {
						p.Play (false);
					}
					
					foreach(BoxCollider b in UnfoldBoxCollider) {
						b.enabled = false;
					}
				}
				else {
					UnfoldITweenOperation ();
					foreach(TweenAlpha a in UnfoldAlpha) {
						a.Play(true);
					}
					foreach(TweenPosition p in UnfoldPosition) {
						p.Play(true);
					}
				}
				break;
			case "Achievement":
				UIManager.UIManagerScript.UpdateMenu (UIManager.UISTATE.GameAchievement);
				break;
		    case "Setting":
				UIManager.UIManagerScript.UpdateMenu (UIManager.UISTATE.GameSetting);
				break;
		}
	}
	
	void fadeOut () {
		ScaleStart_Material.SetFloat ("_Value", itweenValue);
	}
	
	float lightvalue;
	
	/// <summary>
	/// PingPong rises from 0 to 2.15 and back, and values at 2 or above are held at 2; for example,
	/// Time.time 2.1 gives 2.1, which becomes 2.
	/// </summary>
	void light_value() {
	    lightvalue = Mathf.PingPong(Time.time, 2.15f);
		if(lightvalue >= 2) {
			lightvalue = 2;
		}
	}
	
	void movePendant() {
		
	}
}
