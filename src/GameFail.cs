/*
 * Runs the game-over screen, with the game frozen at timeScale 0. Timing uses UpdateRealTimeDelta
 * from IgnoreTimeScale. A press stores its name in curButton, locks input with
 * UIManager.isClickButton and toggles the tweens. AnimaFinish then acts on curButton: the first
 * run is "init", which unlocks input and starts music. A countdown ticks in real time and forces a
 * restart at zero. A revive spends diamonds through UIManager or opens the Billing popup with
 * BillingState 2. Return and Restart load the "Null" level, tear down GameRun(Clone) and show
 * SelectPlane.
 */
using UnityEngine;
using System.Collections;
public class GameFail : IgnoreTimeScale
{
    public UITweener[] tween;
    public UILabel timerLabel;
    public UILabel goldLabel;
    public UISprite ResurgenceSprite;
    public GameObject leadUpAttPrefab;
    /// <summary>
    /// Drops by one every 2 real seconds, so the full count lasts 10000 × 2 = 20000 seconds.
    /// </summary>
    private int timer = 10000;
    private string curButton;
    public GameObject plane;
    public GameObject plane1;
    /// <summary>
    /// Accumulates real seconds toward the next 2-second tick.
    /// </summary>
    private float t;
    /// <summary>
    /// Set while a revive is pending, which stops the countdown. A non-positive ResurgenceMessage
    /// or ResurgenceMessage1 clears it.
    /// </summary>
    private bool pause;
    private float thisDeltaTime;
    private float addTime;
    private bool changeSprite;
    private AsyncOperation async;
    private void Start()
    {
        plane.SetActive(true);
        plane1.SetActive(false);
        // Cleared again in OnDestroy, together with isClickButton.
        PCManager.isplaneStop = true;
        UIManager.isRequireSlow = false;
        GameRun.gamerun.SendMessage("CancleShow", SendMessageOptions.DontRequireReceiver);
        Time.timeScale = UIManager.UIManagerScript.scaleTime;
        curButton = "init";
        // The scaleTime assignment above is overwritten at once; the game stays frozen until a
        // revive, a restart or a return restores scaleTime.
        Time.timeScale = 0;
        UIManager.isClickButton = true;
        // Each Toggle reverses a tween's direction and plays it. The same tweens run the intro
        // here and the outro after a press or a timeout.
        for (int i = 0; i < tween.Length; i++)
        {
            tween[i].Toggle();
        }
    }
    private void AnimaFinish()
    {
        // curButton is emptied afterward, so a second finish with no new press does nothing.
        switch (curButton)
        {
            case "init":
                UIManager.isClickButton = false;
                if (UIManager.playMusic)
                {
                    base.audio.Play();
                }
                break;
            case "Restart":
                StartCoroutine(Restart());
                break;
            case "Return":
                // If any of the current plane's fireAtt, dodgeAtt or armorAtt differs from 10, the
                // LeadUpAtt prefab opens at z -200 instead. Only when all three equal 10 does
                // Return load back.
                if (PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].fireAtt != 10 || PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].dodgeAtt != 10 || PCManager.PCManagerScript.pc[PCManager.PCManagerScript.currentPC].armorAtt != 10)
                {
                    GameObject go = (GameObject)Instantiate(leadUpAttPrefab);
                    go.transform.parent = UIManager.UIManagerScript.uiParent;
                    go.transform.localScale = Vector3.one;
                    go.transform.localPosition = new Vector3(0, 0, -200);
                    Destroy(gameObject);
                }
                else
                {
                    StartCoroutine(Return());
                }
                break;
            case "Resurgence":
                // The revive ends the boss if bossOver, runs Skill, clears bullets and restores
                // life 1 in the birth state. It then resumes at scaleTime and saves.
                Debug.Log("resurgence_AnimaFinish");
                if (UIManager.bossOver)
                {
                    UIManager.UIManagerScript.BossDead();
                }
                PCManager.PCManagerScript.Skill();
                PCManager.PCManagerScript.DestroyBullet();
                UIManager.ChangeAchievement(3);
                Destroy(gameObject);
                UIManager.UIManagerScript.uiState = UIManager.UISTATE.GameRun;
                PCManager.PCManagerScript.pcState = PCManager.PCSTATE.birth;
                PCManager.life = 1;
                Time.timeScale = UIManager.UIManagerScript.scaleTime;
                UIManager.UIManagerScript.SaveData();
                break;
        }
        curButton = string.Empty;
    }
    private void ResurgenceMessage(string result)
    {
        // "Positive" plays the outro, and its finish runs the "Resurgence" case. Any other result
        // resumes the countdown and the music.
        if (result == "Positive")
        {
            for (int i = 0; i < tween.Length; i++)
            {
                tween[i].Toggle();
            }
            UIManager.isRequireSlow = false;
        }
        else
        {
            pause = false;
            if (UIManager.playMusic)
            {
                base.audio.Play();
            }
        }
    }
    private void ResurgenceMessage1(string result)
    {
        // Only the non-positive result is handled here.
        if (result != "Positive")
        {
            pause = false;
            if (UIManager.playMusic)
            {
                base.audio.Play();
            }
        }
    }
    private void OnDestroy()
    {
        UIManager.isClickButton = false;
        PCManager.isplaneStop = false;
    }
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape acts as Return unless the LeadUpAtt popup is open.
            if (GameObject.Find("LeadUpAtt(Clone)") == null)
                ButtonMessage("Return");
        }
        // Time.deltaTime is zero at timeScale 0, so real-time deltas drive both the timer and the
        // flash.
        thisDeltaTime = UpdateRealTimeDelta();
        AddSpriteFlash();
        if (!UIManager.isClickButton)
        {
            if (!pause)
            {
                t += thisDeltaTime;
                // At 30 fps each frame adds about 0.033, so t passes 2 after about 61 frames and
                // timer drops by one.
                if (t > 2)
                {
                    t = 0;
                    timer--;
                    timerLabel.text = timer.ToString();
                    // At zero the screen stops music, queues "Restart", plays the outro and locks
                    // input. AnimaFinish then starts Restart.
                    if (timer <= 0)
                    {
                        base.audio.Stop();
                        curButton = "Restart";
                        for (int i = 0; i < tween.Length; i++)
                        {
                            tween[i].Toggle();
                        }
                        UIManager.isClickButton = true;
                    }
                }
            }
        }
    }
    private void AddSpriteFlash()
    {
        addTime += thisDeltaTime;
        if (addTime > 0.3f)
        {
            addTime = 0;
            // changeSprite flips every 0.3 real seconds, whether or not input is locked.
            changeSprite = !changeSprite;
        }
    }
    private void ButtonMessage(string name)
    {
        print(name);
        if (UIManager.isClickButton)
        {
            return;
        }
        curButton = name;
        switch (name)
        {
            case "Return":
                PCManager.PCManagerScript.pcState = PCManager.PCSTATE.birth;
                base.audio.Stop();
                for (int i = 0; i < tween.Length; i++)
                {
                    tween[i].Toggle();
                }
                break;
            case "Resurgence":
                Debug.Log("resurgence_Button");
                // When activateTip is not 0, nothing beyond storing curButton happens.
                if (UIManager.activateTip == 0)
                {
                    // When LessDiamond(20) returns true, skillNum[0] and skillNum[3] each gain one
                    // and the revive proceeds. Otherwise the Billing popup opens with BillingState
                    // 2.
                    if (UIManager.LessDiamond(20))
                    {
                        UIManager.skillNum[0]++;
                        UIManager.skillNum[3]++;
                        ResurgenceMessage("Positive");
                    }
                    else
                    {
                        UIManager.BillingState = 2;
                        UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
                    }
                    // Either way, music stops and the countdown pauses.
                    base.audio.Stop();
                    pause = true;
                }
                break;
            case "Buy":
                // Buy and Return1 skip the outro tweens and the attribute check, and go straight
                // to Return.
                Debug.Log("ELSANO : buy");
                StartCoroutine(Return());
                break;
            case "Return1":
                Debug.Log("ELSANO : return1");
                StartCoroutine(Return());
                break;
        }
    }
    private IEnumerator Restart()
    {
        // Teardown waits until the "Null" level has loaded. Restart also reactivates uiAnimaObj
        // and puts the tagged camera at a fixed pose.
        async = Application.LoadLevelAsync("Null");
        yield return async;
        Destroy(UIManager.UIManagerScript.uiParent.FindChild("GameRun(Clone)").gameObject);
        Destroy(gameObject);
        UIManager.uiAnimaObj.SetActiveRecursively(true);
        Transform tra = GameObject.FindGameObjectWithTag("uiAnimaCameraTag").transform;
        tra.position = new Vector3(-342.4666f, -303.0403f, -1037.841f);
        tra.rotation = Quaternion.Euler(334.1082f, 9.640488f, 4.180994f);
        UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.SelectPlane);
        // Restores the normal time scale only after SelectPlane is shown.
        Time.timeScale = UIManager.UIManagerScript.scaleTime;
    }
    /// <summary>
    /// Same as Restart, without the camera and uiAnimaObj reset.
    /// </summary>
    private IEnumerator Return()
    {
        async = Application.LoadLevelAsync("Null");
        yield return async;

        Destroy(UIManager.UIManagerScript.uiParent.FindChild("GameRun(Clone)").gameObject);
        Destroy(gameObject);
        UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.SelectPlane);
        Time.timeScale = UIManager.UIManagerScript.scaleTime;
    }

}
