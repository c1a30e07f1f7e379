/// <summary>
/// Runs a plane-selection screen where the player moves between four planes, unlocks locked ones
/// with gold or diamonds, and raises each plane's fire, dodge and armor values in an upgrade panel.
/// Clicks arrive as button-name strings in ButtonMessage, which does nothing while the shared
/// UIManager.isClickButton flag is set. Handlers set that flag while a tween or menu change is
/// running, and tween callbacks such as closeIsClick, CanSelectPlane and AnimaFinish clear it
/// again. Attribute values live on PCManager.PCManagerScript.pc[curPlane]; ChangeAtt redraws bars,
/// pips and markers from them and saves through UIManager. Each frame, Update eases the shown coin
/// and diamond counts toward UIManager's totals, spins the ring and the current plane, and drives
/// the name fill animation once the state leaves -1.
/// </summary>
public class SelectPlane : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Start pushes this object back to z = -200 in local space.
    /// </summary>
    public UnityEngine.GameObject transformZ;
    public UnityEngine.Transform background;
    public UnityEngine.Transform panel;
    /// <summary>
    /// Holds the last button name given to ButtonMessage, stored before that call's checks run.
    /// AnimaFinish branches on it and then empties it. It starts as "init" so that the first
    /// AnimaFinish call clears the click block.
    /// </summary>
    private string curButton = "init";
    /// <summary>
    /// The value is -1 until Update's first pass succeeds and 0 after that. In state 0 the name
    /// animation and buy button refresh run every frame. "Return" sets 2, and the switch in Update
    /// does nothing in that state.
    /// </summary>
    private int state = -1;
    /// <summary>
    /// Index 0 to 3 of the shown plane. It selects the entries in price, damond, planeName, pcNum,
    /// pcRotation, UIManager.planeUnlock and PCManager's pc array.
    /// </summary>
    private int curPlane;
    /// <summary>
    /// Plane that was shown before the last movePlane call; its pcNum tween slides out.
    /// </summary>
    private int prePlane;
    /// <summary>
    /// Gold price to unlock each plane, by plane index; plane 0 costs nothing. For example, plane 2
    /// costs 150000 gold, or damond[2] = 100 diamonds if the gold charge fails.
    /// </summary>
    private int[] price = { 0, 45000, 150000, 250000 };
    /// <summary>
    /// Diamond price to unlock each plane. ChangeBuyButton shows it, the Buy branch charges it, and
    /// ChangeAtt compares it with the player's diamonds to open the unlock flow automatically.
    /// </summary>
    private int[] damond = { 0, 40, 100, 200 };
    public Name[] planeName;
    public UISprite fire;
    public UISprite dodge;
    public UISprite armor;
    /// <summary>
    /// Three markers placed at the filled end of the fire, dodge and armor bars; they are hidden
    /// when all three bars are full.
    /// </summary>
    public UnityEngine.Transform[] shine;
    public UILabel coinsLabel;
    public UILabel diamondLabel;
    public UILabel labelPlane;
    public UnityEngine.GameObject payObj;
    public UnityEngine.Transform[] arrowTf;
    public UISprite PowerfulUpgradeSprite;
    public UnityEngine.GameObject[] buttonObj;
    /// <summary>
    /// Set to start a name fill. NameAnima clears it once the fill reaches 1.
    /// </summary>
    private bool playNameAnima;
    private bool checkAnima;
    private UnityEngine.Animation uiAnima;
    private TweenTransform uiAnimaCamera;
    private UnityEngine.Transform CameraA;
    public UnityEngine.Transform pcPosition;
    /// <summary>
    /// Material of the start texture. Its "_Value" float is driven by the fade tween started on
    /// Confirm.
    /// </summary>
    private UnityEngine.Material selectPlaneMaterial;
    /// <summary>
    /// Written by the iTween update callback, and copied into the material by Update while
    /// FadeOutFlag is set.
    /// </summary>
    private float fadeOutValue;
    private bool FadeOutFlag;
    // Attribute Panel
    public TweenPosition attPanelTP;
    public UISprite attBlackSprite;
    public UnityEngine.GameObject return1;
    public UnityEngine.BoxCollider attBlockCollider;
    /// <summary>
    /// Coin count as currently shown, which moves toward UIManager.golds over several frames.
    /// coinsTime builds up until a step is due.
    /// </summary>
    private int curCoins;
    private int coinsStep;
    private float coinsTime;
    /// <summary>
    /// Diamond count as currently shown, moved toward UIManager.diamond in the same way as the
    /// coins.
    /// </summary>
    private int curDiamonds;
    private int diamondsStep;
    private float DiamondsTime;
    /// <summary>
    /// Frame timer that flips changeAdd every 0.3 seconds.
    /// </summary>
    private float addTime;
    private bool changeAdd;
    public UnityEngine.GameObject[] addAttButton;
    public UnityEngine.GameObject PowerfulUpgradeObj;
    public UISprite[] upSprite01;
    public UISprite[] upSprite02;
    public UISprite[] upSprite03;
    public UILabel upLabel01;
    public UILabel upLabel02;
    public UILabel upLabel03;
    public UnityEngine.GameObject BuyButton;
    public UISprite Line;
    private float LineFillAmount;
    public UISprite buySprite;
    public UnityEngine.GameObject lockObj;
    public UILabel planePrice;
    /// <summary>
    /// Fill level, from 0 to 1, of the current plane's name sprites during the forward part of
    /// NameAnima.
    /// </summary>
    private float amount;
    /// <summary>
    /// True after a forward fill completes, so the next name animation first drains the old name
    /// before filling the new one.
    /// </summary>
    private bool nameAnimaRewind;
    private string planeAnima;
    private UnityEngine.Vector3 rightPosition;
    public UITexture selectPlaneStart;
    public UISprite[] instensifyFullArrange;
    public UnityEngine.GameObject FunctionEnable;
    public UnityEngine.Transform[] pcRotation;
    public UILabel[] PowerfulUpgradeLabel;
    public UnityEngine.GameObject Deblocking;
    public UnityEngine.GameObject Go;
    public UnityEngine.BoxCollider continueBoxCollider;
    public UnityEngine.BoxCollider deblockingBoxCollider;
    private string[] planeAnima1 = { "plane01", "plane02", "plane03", "plane04" };
    private string[] planeAnima2 = { "plane02R", "plane03R", "plane04R" };
    /// <summary>
    /// One TweenPosition per plane. movePlane slides the outgoing entry out and the incoming entry
    /// in.
    /// </summary>
    public TweenPosition[] pcNum;
    public UnityEngine.Transform selectRing;
    /// <summary>
    /// False while movePlane's slide tween runs; CanSelectPlane sets it back when the outgoing
    /// tween finishes.
    /// </summary>
    private bool iscanSelectPlane = true;
    private bool isSelectRingRotate = true;
    /// <summary>
    /// Lets "Confirm" start the fade only once. OnEnable resets it so the screen can be confirmed
    /// again after it is re-enabled.
    /// </summary>
    private bool isclickbutton2 = true;
    /// <summary>
    /// Blocks the arrow buttons until closeIsClick runs at the end of their 0.3 second slide.
    /// </summary>
    private bool isClickButton1 = true;

    private void Awake()
    {
    }

    private void Start()
    {
        UnityEngine.Debug.Log("YW : " + PCManager.PCManagerScript.currentPC);
        // The description label starts with the same position and text that the "blueRing1" case
        // sets, matching plane 0 at start.
        labelPlane.transform.localPosition = new UnityEngine.Vector3(-176f, 11f, 0f);
        labelPlane.text = "[00ffde]专为神鹰特攻队而设计的特别战斗机";
        selectPlaneMaterial = selectPlaneStart.material;
        transformZ.transform.localPosition = new UnityEngine.Vector3(0f, 0f, -200f);
        PowerfullText();
        UnityEngine.RenderSettings.ambientLight = new UnityEngine.Color(0.64f, 0.64f, 0.64f, 1f);
        UIManager.UIManagerScript.PlayMusic(0);
        // The tagged UI animation object is looked up only if no other screen has cached it yet.
        if (UIManager.uiAnimaObj == null)
        {
            UIManager.uiAnimaObj = UnityEngine.GameObject.FindGameObjectWithTag("UIAnimaTag");
        }
        // Blocks ButtonMessage until Update's first pass in state -1 clears the flag.
        UIManager.isClickButton = true;
        UIManager.UIFocus = "selectPlane";

        curPlane = 0;
        prePlane = 0;
        planeAnima = "plane01";
        // Takes a snapshot of the current totals so that ChangeCoins and ChangeDiamond have
        // nothing to animate on the first frame.
        curCoins = UIManager.golds;
        coinsLabel.text = "c" + curCoins;
        curDiamonds = UIManager.diamond;
        diamondLabel.text = "d" + UIManager.diamond;
        UIManager.pcPosition = pcPosition;
        // fa, dd and ar are the number of upgrade steps each attribute still needs to reach its
        // full value.
        int fa = PCManager.PCManagerScript.pc[curPlane].fireAttFull - PCManager.PCManagerScript.pc[curPlane].fireAtt;
        int dd = PCManager.PCManagerScript.pc[curPlane].dodgeAttFull - PCManager.PCManagerScript.pc[curPlane].dodgeAtt;
        int ar = PCManager.PCManagerScript.pc[curPlane].armorAttFull - PCManager.PCManagerScript.pc[curPlane].armorAtt;
        // 5 - gap is the index of the next step in Damonds; the label is written only while that
        // index is at most 4. For example, with a full value of 5 and a current value of 2, fa =
        // 3, so index 2 shows Damonds[2]*1000 gold "or" Damonds[2] diamonds.
        if (5 - fa <= 4)
        {
            upLabel01.text = "c" + PCManager.PCManagerScript.pc[curPlane].Damonds[5 - fa] * 1000 + "ord" + PCManager.PCManagerScript.pc[curPlane].Damonds[5 - fa];
        }
        if (5 - dd <= 4)
        {
            upLabel02.text = "c" + PCManager.PCManagerScript.pc[curPlane].Damonds[5 - dd] * 1000 + "ord" + PCManager.PCManagerScript.pc[curPlane].Damonds[5 - dd];
        }
        if (5 - ar <= 4)
        {
            upLabel03.text = "c" + PCManager.PCManagerScript.pc[curPlane].Damonds[5 - ar] * 1000 + "ord" + PCManager.PCManagerScript.pc[curPlane].Damonds[5 - ar];
        }
    }

    /// <summary>
    /// Puts the current plane's max-upgrade diamond cost on every max-upgrade label. The costs are
    /// 10, 40, 60 and 100 for planes 0 to 3, the same amounts upPowerfull charges.
    /// </summary>
    private void PowerfullText()
    {
        switch (curPlane)
        {
            case 0:
                for (int i = 0; i < PowerfulUpgradeLabel.Length; i++)
                {
                    PowerfulUpgradeLabel[i].text = "d" + 10;
                }
                break;
            case 1:
                for (int i = 0; i < PowerfulUpgradeLabel.Length; i++)
                {
                    PowerfulUpgradeLabel[i].text = "d" + 40;
                }
                break;
            case 2:
                for (int i = 0; i < PowerfulUpgradeLabel.Length; i++)
                {
                    PowerfulUpgradeLabel[i].text = "d" + 60;
                }
                break;
            case 3:
                for (int i = 0; i < PowerfulUpgradeLabel.Length; i++)
                {
                    PowerfulUpgradeLabel[i].text = "d" + 100;
                }
                break;
        }
    }

    /// <summary>
    /// Runs before Start on the first enable, while curPlane is still its default of 0. Because
    /// ChangeAtt also calls SaveData, enabling the screen saves the game.
    /// </summary>
    private void OnEnable()
    {
        ChangeBuyButton();
        ChangeAtt();
        return1.SetActive(false);
        isclickbutton2 = true;
    }

    /// <summary>
    /// iTween update callback; it receives the value as it moves from 2 to 0.
    /// </summary>
    private void fadeOutFounction(float p)
    {
        fadeOutValue = p;
    }

    /// <summary>
    /// Copies the latest tween value into the "_Value" shader property of the start texture's
    /// material.
    /// </summary>
    private void fadeOut()
    {
        selectPlaneMaterial.SetFloat("_Value", fadeOutValue);
    }

    /// <summary>
    /// Runs a one-second linear tween from 2 to 0. It reports each value through fadeOutFounction
    /// and calls itweenStartComplete at the end. The value reaches the material only while
    /// FadeOutFlag is true.
    /// </summary>
    private void itweenStart()
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", 2, "to", 0, "time", 1, "easetype", iTween.EaseType.linear, "onupdate", "fadeOutFounction", "oncomplete", "itweenStartComplete"));
    }

    /// <summary>
    /// Ends the Confirm flow. It hides the plane models, keeps input blocked during the change,
    /// stores the chosen plane in PCManager and switches the UI to level selection.
    /// </summary>
    private void itweenStartComplete()
    {
        pcPosition.gameObject.SetActiveRecursively(false);
        UIManager.isClickButton = true;
        PCManager.PCManagerScript.currentPC = curPlane;
        UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.SelectLevels);
    }

    private void Update()
    {
        // Escape is handled only when none of the named overlay clones exist. In the upgrade panel
        // it closes the panel; on the main selection view it leaves the screen.
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape) && UnityEngine.GameObject.Find("Shop(Clone)") == null
            && UnityEngine.GameObject.Find("Billing_new2(Clone)") == null && UnityEngine.GameObject.Find("FunctionEnable(Clone)") == null)
        {
            if (UIManager.UIFocus == "UpAtt")
            {
                ButtonMessage("Return1");
            }
            else if (UIManager.UIFocus == "selectPlane")
            {
                ButtonMessage("Return");
            }
            UnityEngine.Debug.Log("YW : ");
        }
        // The Z key makes the first highlight sprite fully opaque.
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Z))
        {
            instensifyFullArrange[0].color = new UnityEngine.Color(1f, 1f, 1f, 1f);
        }
        if (FadeOutFlag)
        {
            fadeOut();
        }
        // While the ring is allowed to spin, it turns at 50 degrees per second, scaled by frame
        // time.
        if (IsSelectRingRotate)
        {
            selectRing.Rotate(new UnityEngine.Vector3(0f, 0f, -50f * UnityEngine.Time.deltaTime));
        }
        pc_Rotation();
        // The A key adds 10000 gold through UIManager.AddGold; ChangeCoins then animates the label
        // toward the new total.
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.A))
        {
            UIManager.AddGold(10000);
        }
        spriteFit();
        AddSpriteFlash();
        ChangeCoins();
        ChangeDiamond();

        switch (state)
        {
            // CheckUIAnima returns true, so the first Update scales the panel to full size,
            // schedules NameAnimaPlay, moves to state 0 and unblocks input.
            case -1:
                if (CheckUIAnima())
                {
                    panel.localScale = UnityEngine.Vector3.one;
                    Invoke("NameAnimaPlay", 0f);
                    state = 0;
                    UIManager.isClickButton = false;
                }
                break;
            // Because CheckUIAnima returns true, this branch clears UIManager.isClickButton every
            // frame in state 0. A block set by a handler therefore lasts only until the next
            // Update. The buy button is also redrawn every frame.
            case 0:
                NameAnima();
                if (CheckUIAnima())
                {
                    UIManager.isClickButton = false;
                }
                ChangeBuyButton();
                break;
            case 2:
                break;
        }
    }

    /// <summary>
    /// Called after UIManager.UIFocus has already changed, so it branches on the new focus.
    /// "selectPlane" means the panel is closing: the blocker sprite and collider are hidden and the
    /// two buttons come back. Any other focus opens the panel and hides the two buttons. In both
    /// cases the highlights and cost labels for all three attributes are redrawn, and
    /// attPanelTP.Toggle reverses the slide direction.
    /// </summary>
    private void AttPanel()
    {
        if (UIManager.UIFocus == "selectPlane")
        {
            instensifyFullEffect(1);
            instensifyFullEffect(2);
            instensifyFullEffect(3);
            upAttText(1);
            upAttText(2);
            upAttText(3);
            attPanelTP.Toggle();
            attBlackSprite.enabled = false;
            attBlockCollider.enabled = false;
            return1.SetActive(false);
            NGUITools.SetActive(buttonObj[0], true);
            NGUITools.SetActive(buttonObj[1], true);
        }
        else
        {
            instensifyFullEffect(1);
            instensifyFullEffect(2);
            instensifyFullEffect(3);
            upAttText(1);
            upAttText(2);
            upAttText(3);
            attPanelTP.Toggle();
            attBlackSprite.enabled = true;
            attBlockCollider.enabled = true;
            NGUITools.SetActive(buttonObj[0], false);
            NGUITools.SetActive(buttonObj[1], false);
        }
    }

    /// <summary>
    /// Moves the shown gold toward UIManager.golds in both directions. coinsTime grows by frame
    /// time multiplied by the gap, so a larger gap produces steps more often. Each step is a tenth
    /// of the gap, at least 1, and it never overshoots the target. For example, with a gap of 10000
    /// at 60 fps, the first frame adds about 166 to coinsTime, so a step of 1000 happens at once.
    /// Once the gap falls to 1, about one second passes before the last step.
    /// </summary>
    private void ChangeCoins()
    {
        if (curCoins != UIManager.golds)
        {
            if (curCoins < UIManager.golds)
            {
                coinsTime += UnityEngine.Time.deltaTime * (UIManager.golds - curCoins);
                if (coinsTime > 1f)
                {
                    coinsStep = (UIManager.golds - curCoins) / 10;
                    if (coinsStep < 1)
                    {
                        coinsStep = 1;
                    }
                    curCoins += coinsStep;
                    if (curCoins >= UIManager.golds)
                    {
                        curCoins = UIManager.golds;
                    }
                    coinsTime = 0f;
                    coinsLabel.text = "c" + curCoins;
                }
            }
            else
            {
                coinsTime += UnityEngine.Time.deltaTime * (curCoins - UIManager.golds);
                if (coinsTime > 1f)
                {
                    coinsStep = (curCoins - UIManager.golds) / 10;
                    if (coinsStep < 1)
                    {
                        coinsStep = 1;
                    }
                    curCoins -= coinsStep;
                    if (curCoins <= UIManager.golds)
                    {
                        curCoins = UIManager.golds;
                    }
                    coinsTime = 0f;
                    coinsLabel.text = "c" + curCoins;
                }
            }
        }
    }

    /// <summary>
    /// Moves the shown diamonds toward UIManager.diamond using the same rule as ChangeCoins. The
    /// step is a tenth of the gap with a minimum of 1, it is clamped at the target, and its timing
    /// scales with the gap.
    /// </summary>
    private void ChangeDiamond()
    {
        if (curDiamonds != UIManager.diamond)
        {
            if (curDiamonds < UIManager.diamond)
            {
                DiamondsTime += UnityEngine.Time.deltaTime * (UIManager.diamond - curDiamonds);
                if (DiamondsTime > 1f)
                {
                    diamondsStep = (UIManager.diamond - curDiamonds) / 10;
                    if (diamondsStep < 1)
                    {
                        diamondsStep = 1;
                    }
                    curDiamonds += diamondsStep;
                    if (curDiamonds >= UIManager.diamond)
                    {
                        curDiamonds = UIManager.diamond;
                    }
                    DiamondsTime = 0f;
                    diamondLabel.text = "d" + curDiamonds;
                }
            }
            else
            {
                DiamondsTime += UnityEngine.Time.deltaTime * (curDiamonds - UIManager.diamond);
                if (DiamondsTime > 1f)
                {
                    diamondsStep = (curDiamonds - UIManager.diamond) / 10;
                    if (diamondsStep < 1)
                    {
                        diamondsStep = 1;
                    }
                    curDiamonds -= diamondsStep;
                    if (curDiamonds <= UIManager.diamond)
                    {
                        curDiamonds = UIManager.diamond;
                    }
                    DiamondsTime = 0f;
                    diamondLabel.text = "d" + curDiamonds;
                }
            }
        }
    }

    private void AddSpriteFlash()
    {
        addTime += UnityEngine.Time.deltaTime;
        if (addTime > 0.3f)
        {
            addTime = 0f;
            changeAdd = !changeAdd;
        }
    }

    /// <summary>
    /// Fills the Line sprite from 0 to 1 over 0.8 seconds; lineCrossValue receives each value.
    /// </summary>
    private void startCross()
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 1, "time", 0.8f, "onupdate", "lineCrossValue"));
    }

    private void lineCrossValue(float v)
    {
        Line.fillAmount = v;
    }

    /// <summary>
    /// Setting this to false also snaps the ring's rotation back to identity, so a locked plane
    /// shows an unturned ring.
    /// </summary>
    private bool IsSelectRingRotate
    {
        get
        {
            return isSelectRingRotate;
        }
        set
        {
            if (!value)
            {
                selectRing.rotation = UnityEngine.Quaternion.identity;
            }
            isSelectRingRotate = value;
        }
    }

    /// <summary>
    /// Redraws the unlock state and the attribute display for curPlane. An unlocked plane shows the
    /// buy/upgrade and Go controls and restarts the line fill. A locked plane shows the unlock
    /// control and swaps which collider is active.
    /// </summary>
    private void ChangeAtt()
    {
        if (UIManager.planeUnlock[curPlane] == 1)
        {
            startCross();
            IsSelectRingRotate = true;
            NGUITools.SetActive(BuyButton, true);
            NGUITools.SetActive(Deblocking, false);
            deblockingBoxCollider.enabled = false;
            continueBoxCollider.enabled = true;
            NGUITools.SetActive(Go, true);
        }
        else
        {
            IsSelectRingRotate = false;
            NGUITools.SetActive(BuyButton, false);
            NGUITools.SetActive(Deblocking, true);
            deblockingBoxCollider.enabled = true;
            continueBoxCollider.enabled = false;
            NGUITools.SetActive(Go, false);
            // For a locked plane, when ActiveLevel2 is 1 and the player has fewer diamonds than
            // damond[curPlane], the unlock flow is started through ButtonMessage. For example,
            // plane 3 with 150 diamonds is below 200, so "Deblocking" runs if input is not
            // blocked.
            if (UIManager.ActiveLevel2 == 1 && UIManager.diamond < damond[curPlane])
            {
                ButtonMessage("Deblocking");
            }
        }
        // An add button is turned on for each attribute below its full value; this code never
        // turns one off.
        if (PCManager.PCManagerScript.pc[curPlane].fireAtt < PCManager.PCManagerScript.pc[curPlane].fireAttFull)
        {
            NGUITools.SetActive(addAttButton[0], true);
        }
        if (PCManager.PCManagerScript.pc[curPlane].dodgeAtt < PCManager.PCManagerScript.pc[curPlane].dodgeAttFull)
        {
            NGUITools.SetActive(addAttButton[1], true);
        }
        if (PCManager.PCManagerScript.pc[curPlane].armorAtt < PCManager.PCManagerScript.pc[curPlane].armorAttFull)
        {
            NGUITools.SetActive(addAttButton[2], true);
        }
        for (int i = 0; i < upSprite01.Length; i++)
        {
            if (i < upSprite01.Length - 10 * (PCManager.PCManagerScript.pc[curPlane].fireAttFull - PCManager.PCManagerScript.pc[curPlane].fireAtt))
            {
                upSprite01[i].enabled = true;
            }
            else
            {
                upSprite01[i].enabled = false;
            }
        }
        for (int i = 0; i < upSprite02.Length; i++)
        {
            if (i < upSprite02.Length - 10 * (PCManager.PCManagerScript.pc[curPlane].dodgeAttFull - PCManager.PCManagerScript.pc[curPlane].dodgeAtt))
            {
                upSprite02[i].enabled = true;
            }
            else
            {
                upSprite02[i].enabled = false;
            }
        }
        for (int i = 0; i < upSprite03.Length; i++)
        {
            if (i < upSprite03.Length - 10 * (PCManager.PCManagerScript.pc[curPlane].armorAttFull - PCManager.PCManagerScript.pc[curPlane].armorAtt))
            {
                upSprite03[i].enabled = true;
            }
            else
            {
                upSprite03[i].enabled = false;
            }
        }
        // Bars show the attribute out of 10. For example, fireAtt 7 gives a fill of 0.7.
        fire.fillAmount = PCManager.PCManagerScript.pc[curPlane].fireAtt / 10f;
        dodge.fillAmount = PCManager.PCManagerScript.pc[curPlane].dodgeAtt / 10f;
        armor.fillAmount = PCManager.PCManagerScript.pc[curPlane].armorAtt / 10f;

        if (fire.fillAmount >= 1f && dodge.fillAmount >= 1f && armor.fillAmount >= 1f)
        {
            NGUITools.SetActive(PowerfulUpgradeObj, true);
        }
        else
        {
            NGUITools.SetActive(PowerfulUpgradeObj, true);
        }
        // When all three bars are full, the markers are hidden and every pip is lit.
        if (fire.fillAmount >= 1f && dodge.fillAmount >= 1f && armor.fillAmount >= 1f)
        {
            NGUITools.SetActive(shine[0].gameObject, false);
            NGUITools.SetActive(shine[1].gameObject, false);
            NGUITools.SetActive(shine[2].gameObject, false);
            for (int i = 0; i < upSprite01.Length; i++)
            {
                upSprite01[i].enabled = true;
            }
            for (int i = 0; i < upSprite02.Length; i++)
            {
                upSprite02[i].enabled = true;
            }
            for (int i = 0; i < upSprite03.Length; i++)
            {
                upSprite03[i].enabled = true;
            }
        }
        else
        {
            NGUITools.SetActive(shine[0].gameObject, true);
            NGUITools.SetActive(shine[1].gameObject, true);
            NGUITools.SetActive(shine[2].gameObject, true);
            // Each marker sits at the end of its bar: x = fill * 220 + 2, so a fill of 0.7 puts it
            // at 156.
            shine[0].localPosition = new UnityEngine.Vector3(fire.fillAmount * 220f + 2f, 0, 0);
            shine[1].localPosition = new UnityEngine.Vector3(dodge.fillAmount * 220f + 2f, 0, 0);
            shine[2].localPosition = new UnityEngine.Vector3(armor.fillAmount * 220f + 2f, 0, 0);
            // This loop decides the final pip state for each attribute. 5 - gap pips are lit; for
            // example, a gap of 2 lights pips 0 to 2.
            for (int i = 0; i < upSprite01.Length; i++)
            {
                if (i < 5 - (PCManager.PCManagerScript.pc[curPlane].fireAttFull - PCManager.PCManagerScript.pc[curPlane].fireAtt))
                {
                    upSprite01[i].enabled = true;
                }
                else
                {
                    upSprite01[i].enabled = false;
                }
            }
            for (int i = 0; i < upSprite02.Length; i++)
            {
                if (i < 5 - (PCManager.PCManagerScript.pc[curPlane].dodgeAttFull - PCManager.PCManagerScript.pc[curPlane].dodgeAtt))
                {
                    upSprite02[i].enabled = true;
                }
                else
                {
                    upSprite02[i].enabled = false;
                }
            }
            for (int i = 0; i < upSprite03.Length; i++)
            {
                if (i < 5 - (PCManager.PCManagerScript.pc[curPlane].armorAttFull - PCManager.PCManagerScript.pc[curPlane].armorAtt))
                {
                    upSprite03[i].enabled = true;
                }
                else
                {
                    upSprite03[i].enabled = false;
                }
            }
        }
        // Every redraw saves, including those triggered by plane switches and by OnEnable.
        UIManager.UIManagerScript.SaveData();
    }

    /// <summary>
    /// Returns true unconditionally, which makes Update move from state -1 on its first frame.
    /// </summary>
    private bool CheckUIAnima()
    {
        return true;
    }

    private void NameAnimaPlay()
    {
        playNameAnima = true;
    }

    /// <summary>
    /// Shows the upgrade sprite for an unlocked plane. For a locked plane it shows the buy sprite,
    /// the lock, and a price label such as "c45000ord40" for plane 1.
    /// </summary>
    private void ChangeBuyButton()
    {
        if (UIManager.planeUnlock[curPlane] == 1)
        {
            buySprite.ChangeSprite("qianghua_1", new UnityEngine.Vector3(235f, 81f, 1f));
            NGUITools.SetActive(lockObj, false);
        }
        else
        {
            planePrice.text="c"+price[curPlane]+"ord"+damond[curPlane];
            buySprite.ChangeSprite("goumai_1", new UnityEngine.Vector3(235f, 81f, 1f));
            NGUITools.SetActive(lockObj, true);
        }
    }

    /// <summary>
    /// The forward phase raises amount by 4.5 per second, so a fill takes about 0.22 seconds. It
    /// sets the current plane's two name sprites and zeroes the others. When the fill reaches 1, it
    /// stops and marks the next run to rewind.
    /// </summary>
    private void NameAnima()
    {
        if (!playNameAnima)
        {
            return;
        }
        // The rewind drains the first name whose fill is above 0, at the same rate, and returns
        // each frame. When every name is empty it resets amount, and the forward fill starts on
        // the next frame.
        if (nameAnimaRewind)
        {
            for (int i = 0; i < planeName.Length; i++)
            {
                if (planeName[i].name[0].fillAmount > 0f)
                {
                    planeName[i].name[0].fillAmount -= UnityEngine.Time.deltaTime * 4.5f;
                    planeName[i].name[1].fillAmount -= UnityEngine.Time.deltaTime * 4.5f;
                    return;
                }
            }
            nameAnimaRewind = false;
            amount = 0f;
        }
        else
        {
            amount += UnityEngine.Time.deltaTime * 4.5f;
            if (amount >= 1f)
            {
                amount = 1f;
                nameAnimaRewind = true;
                playNameAnima = false;
            }
            planeName[curPlane].name[0].fillAmount = amount;
            planeName[curPlane].name[1].fillAmount = amount;
            for (int i = 0; i < planeName.Length; i++)
            {
                if (i != curPlane)
                {
                    planeName[i].name[0].fillAmount = 0f;
                    planeName[i].name[1].fillAmount = 0f;
                }
            }
        }
    }

    /// <summary>
    /// The Rewind argument is not read; only the attribute display is refreshed.
    /// </summary>
    private void ChangePlane(bool Rewind)
    {
        ChangeAtt();
    }

    private void ShowPlane()
    {
        pcPosition.gameObject.SetActiveRecursively(true);
    }

    /// <summary>
    /// Acts on the button stored in curButton. "Confirm" does the same hand-off as
    /// itweenStartComplete. "Return1" shows the plane again and redraws the bars and markers.
    /// "Return" destroys this object, which Unity carries out at the end of the frame, so the lines
    /// after it still run. Every path then clears the click block and empties curButton.
    /// </summary>
    private void AnimaFinish()
    {
        if (curButton == "init")
        {
            UIManager.isClickButton = false;
        }
        if (curButton == "Confirm")
        {
            UnityEngine.Debug.Log("YW : aa");
            pcPosition.gameObject.SetActiveRecursively(false);
            UIManager.isClickButton = true;
            PCManager.PCManagerScript.currentPC = curPlane;
            UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.SelectLevels);
        }
        if (curButton == "Return1")
        {
            labelPlane.enabled = true;
            pcPosition.gameObject.SetActiveRecursively(true);
            fire.fillAmount = PCManager.PCManagerScript.pc[curPlane].fireAtt / 10f;
            dodge.fillAmount = PCManager.PCManagerScript.pc[curPlane].dodgeAtt / 10f;
            armor.fillAmount = PCManager.PCManagerScript.pc[curPlane].armorAtt / 10f;
            if (fire.fillAmount >= 1f && dodge.fillAmount >= 1f && armor.fillAmount >= 1f)
            {
                NGUITools.SetActive(shine[0].gameObject, false);
                NGUITools.SetActive(shine[1].gameObject, false);
                NGUITools.SetActive(shine[2].gameObject, false);
            }
            else
            {
                NGUITools.SetActive(shine[0].gameObject, true);
                NGUITools.SetActive(shine[1].gameObject, true);
                NGUITools.SetActive(shine[2].gameObject, true);
                shine[0].localPosition = new UnityEngine.Vector3(fire.fillAmount * 220f + 2f, 0f, 0f);
                shine[1].localPosition = new UnityEngine.Vector3(dodge.fillAmount * 220f + 2f, 0f, 0f);
                shine[2].localPosition = new UnityEngine.Vector3(armor.fillAmount * 220f + 2f, 0f, 0f);
            }
        }
        if (curButton == "Return")
        {
            Destroy(gameObject);
            UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.WaitStart);
        }
        if (curButton == "Buy")
        {
            return1.SetActive(true);
        }
        UIManager.isClickButton = false;
        curButton = string.Empty;
    }

    /// <summary>
    /// Slides the number tween of the outgoing plane 5 units left. The incoming plane's tween
    /// starts 5 units right of that position and lands on it. For example, with the old plane at x
    /// = 100, the old tween goes to 95 and the new one moves from 105 to 100. Reset followed by
    /// Play(true) replays the tweens from their new start points. Only the outgoing tween reports
    /// back, through CanSelectPlane, to allow the next selection.
    /// </summary>
    private void movePlane(int i)
    {
        iscanSelectPlane = false;
        prePlane = curPlane;
        pcNum[prePlane].from = pcNum[prePlane].transform.localPosition;
        pcNum[prePlane].to = new UnityEngine.Vector3(pcNum[prePlane].transform.localPosition.x - 5f, pcNum[prePlane].transform.localPosition.y, pcNum[prePlane].transform.localPosition.z);
        curPlane = i;
        // The choice goes to PCManager right away, before the slide finishes.
        PCManager.PCManagerScript.currentPC = curPlane;
        pcNum[curPlane].from = new UnityEngine.Vector3(pcNum[prePlane].transform.localPosition.x + 5f, pcNum[prePlane].transform.localPosition.y, pcNum[prePlane].transform.localPosition.z);
        pcNum[curPlane].to = pcNum[prePlane].transform.localPosition;
        pcNum[prePlane].duration = 0.3f;
        pcNum[curPlane].duration = 0.3f;
        pcNum[prePlane].Reset();
        pcNum[curPlane].Reset();
        pcNum[prePlane].eventReceiver = gameObject;
        pcNum[prePlane].callWhenFinished = "CanSelectPlane";
        pcNum[prePlane].Play(true);
        pcNum[curPlane].Play(true);
        playNameAnima = true;
    }

    /// <summary>
    /// Public so that the outgoing TweenPosition can call it by name when it finishes.
    /// </summary>
    public void CanSelectPlane()
    {
        iscanSelectPlane = true;
    }

    private void test()
    {
        UnityEngine.Debug.Log(instensifyFullArrange[0].color);
        instensifyFullArrange[0].color = new UnityEngine.Color(1f, 1f, 1f, 1f);
        UnityEngine.Debug.Log(instensifyFullArrange[0].color);
    }

    /// <summary>
    /// Sets the transparency of highlight sprites for attribute i, where i is 1 to 3. Index i-1
    /// among the first three sprites is the head. The matching sprites from index 3 on are those
    /// where (j+1)%3 equals i, or equals 0 when i is 3. For example, i = 1 affects indices 0, 3 and
    /// 6, while i = 3 affects 2, 5 and 8. A full attribute makes the head opaque and the others
    /// faint at 0.2 alpha. A non-full attribute hides the head and makes the others opaque.
    /// </summary>
    private void transparencyArrange(bool isFull, int i)
    {
        if (isFull)
        {
            for (int j = 0; j < instensifyFullArrange.Length; j++)
            {
                if (j <= 2 && j == i - 1)
                {
                    instensifyFullArrange[j].color = new UnityEngine.Color(1f, 1f, 1f, 1f);
                }
                else if (j >= 3 && (j + 1) % 3 == i && i != 3)
                {
                    instensifyFullArrange[j].color = new UnityEngine.Color(1f, 1f, 1f, 0.2f);
                }
                else if (j >= 3 && (j + 1) % 3 == 0 && i == 3)
                {
                    instensifyFullArrange[j].color = new UnityEngine.Color(1f, 1f, 1f, 0.2f);
                }
            }
        }
        else
        {
            for (int j = 0; j < instensifyFullArrange.Length; j++)
            {
                if (j <= 2 && j == i - 1)
                {
                    instensifyFullArrange[j].color = new UnityEngine.Color(1f, 1f, 1f, 0f);
                }
                else if (j >= 3 && (j + 1) % 3 == i && i != 3)
                {
                    instensifyFullArrange[j].color = new UnityEngine.Color(1f, 1f, 1f, 1f);
                }
                else if (j >= 3 && (j + 1) % 3 == 0 && i == 3)
                {
                    instensifyFullArrange[j].color = new UnityEngine.Color(1f, 1f, 1f, 1f);
                }
            }
        }
    }

    /// <summary>
    /// An attribute counts as full when its remaining gap to the full value is zero or less.
    /// </summary>
    private void instensifyFullEffect(int i)
    {
        switch (i)
        {
            case 1:
                if (PCManager.PCManagerScript.pc[curPlane].fireAttFull - PCManager.PCManagerScript.pc[curPlane].fireAtt <= 0)
                {
                    transparencyArrange(true, i);
                }
                else
                {
                    transparencyArrange(false, i);
                }
                break;
            case 2:
                if (PCManager.PCManagerScript.pc[curPlane].dodgeAttFull - PCManager.PCManagerScript.pc[curPlane].dodgeAtt <= 0)
                {
                    transparencyArrange(true, i);
                }
                else
                {
                    transparencyArrange(false, i);
                }
                break;
            case 3:
                if (PCManager.PCManagerScript.pc[curPlane].armorAttFull - PCManager.PCManagerScript.pc[curPlane].armorAtt <= 0)
                {
                    transparencyArrange(true, i);
                }
                else
                {
                    transparencyArrange(false, i);
                }
                break;
        }
    }

    /// <summary>
    /// Central click handler; the button name selects the action. Nothing happens while
    /// UIManager.isClickButton is set. curButton is stored before any case-specific check, so
    /// AnimaFinish sees the name even when the case itself does nothing.
    /// </summary>
    private void ButtonMessage(string name)
    {
        UnityEngine.MonoBehaviour.print(name);
        if (UIManager.isClickButton)
        {
            return;
        }
        curButton = name;
        switch (curButton)
        {
            // When ActiveLevel2 is 1, this hides the models and opens billing with BillingState 3.
            // Otherwise it shows the function-enable popup and returns.
            case "package":
                if (UIManager.ActiveLevel2 == 1)
                {
                    pcPosition.gameObject.SetActiveRecursively(false);
                    UIManager.BillingState = 3;
                    UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
                }
                else
                {
                    showFunctionEnable(FunctionEnable);
                    return;
                }
                break;
            case "blueRing1":
                // Each ring button acts only if it picks a different plane and no slide is
                // running. It sets the description label, moves the ring to that plane's slot,
                // slides the numbers with movePlane and redraws the attributes.
                if (curPlane != 0 && iscanSelectPlane)
                {
                    labelPlane.transform.localPosition = new UnityEngine.Vector3(-176f, 11f, 0f);
                    labelPlane.text = "[00ffde]专为神鹰特攻队而设计的特别战斗机";
                    selectRing.localPosition = new UnityEngine.Vector3(-181.9f, -59.4f, 0f);
                    movePlane(0);
                    ChangeAtt();
                }
                break;
            case "blueRing2":
                if (curPlane != 1 && iscanSelectPlane)
                {
                    labelPlane.transform.localPosition = new UnityEngine.Vector3(-220f, 11f, 0f);
                    labelPlane.text = "[00ffde]波音联合研制的单火双发高隐性第五代战斗机";
                    selectRing.localPosition = new UnityEngine.Vector3(-58.44f, -59.4f, 0f);
                    movePlane(1);
                    ChangeAtt();
                }
                break;
            case "blueRing3":
                if (curPlane != 2 && iscanSelectPlane)
                {
                    labelPlane.transform.localPosition = new UnityEngine.Vector3(-176f, 11f, 0f);
                    labelPlane.text = "[00ffde]二次世界大战服役于美国海军的舰载机";
                    selectRing.localPosition = new UnityEngine.Vector3(56.93f, -59.4f, 0f);
                    movePlane(2);
                    ChangeAtt();
                }
                break;
            case "blueRing4":
                if (curPlane != 3 && iscanSelectPlane)
                {
                    labelPlane.transform.localPosition = new UnityEngine.Vector3(-176f, 11f, 0f);
                    labelPlane.text = "[00ffde]带隐身色彩的夜间战斗机，载弹10吨";
                    selectRing.localPosition = new UnityEngine.Vector3(182.93f, -59.4f, 0f);
                    movePlane(3);
                    ChangeAtt();
                }
                break;
            // Moves to the next plane up to index 3 by sliding the plane holder 2000 units along x
            // over 0.3 seconds. Both click locks stay set until the tween calls closeIsClick. This
            // path does not use movePlane. The max-upgrade labels are refreshed even when curPlane
            // is already 3.
            case "HintArrowsL":
                if (UIManager.UIFocus == "selectPlane" && isClickButton1)
                {
                    if (curPlane < 3)
                    {
                        UIManager.isClickButton = true;
                        isClickButton1 = false;
                        curPlane++;
                        ChangePlane(false);
                        playNameAnima = true;
                        TweenPosition.Begin(pcPosition.gameObject, 0.3f, new UnityEngine.Vector3(pcPosition.localPosition.x + 2000f, pcPosition.localPosition.y, -20f));
                        pcPosition.GetComponent<TweenPosition>().eventReceiver = gameObject;
                        pcPosition.GetComponent<TweenPosition>().callWhenFinished = "closeIsClick";
                    }
                    PowerfullText();
                }
                break;
            // Same as the left arrow in the other direction: it moves down to index 0 and slides
            // the holder 2000 units the other way.
            case "HintArrowsR":
                if (UIManager.UIFocus == "selectPlane" && isClickButton1)
                {
                    if (curPlane > 0)
                    {
                        UIManager.isClickButton = true;
                        isClickButton1 = false;
                        curPlane--;
                        ChangePlane(true);
                        playNameAnima = true;
                        TweenPosition.Begin(pcPosition.gameObject, 0.3f, new UnityEngine.Vector3(pcPosition.localPosition.x - 2000f, pcPosition.localPosition.y, -20f));
                        pcPosition.GetComponent<TweenPosition>().eventReceiver = gameObject;
                        pcPosition.GetComponent<TweenPosition>().callWhenFinished = "closeIsClick";
                    }
                    PowerfullText();
                }
                break;
            // Returns focus to the selection view first, so AttPanel takes its closing branch.
            case "Return1":
                if (UIManager.UIFocus == "UpAtt")
                {
                    UIManager.UIFocus = "selectPlane";
                    AttPanel();
                }
                break;
            // State 2 stops Update's state work. The object is destroyed at the end of the frame
            // and the menu goes back to the start screen.
            case "Return":
                if (UIManager.UIFocus == "selectPlane")
                {
                    state = 2;
                    UIManager.isClickButton = true;
                    Destroy(gameObject);
                    UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.WaitStart);
                }
                break;
            // Starts the shader fade and replays the start texture's scale tween. isclickbutton2
            // stops a second Confirm until OnEnable runs again.
            case "Confirm":
                if (UIManager.UIFocus == "selectPlane" && isclickbutton2)
                {
                    isclickbutton2 = false;
                    UIManager.isClickButton = true;
                    FadeOutFlag = true;
                    itweenStart();
                    selectPlaneStart.gameObject.GetComponent<TweenScale>().Reset();
                    selectPlaneStart.gameObject.GetComponent<TweenScale>().Play(true);
                }
                break;
            // With ActiveLevel2 at 0, this only shows the function-enable popup. For an unlocked
            // plane it opens the upgrade panel. For a locked plane it tries gold first, then
            // diamonds; if both fail it opens billing.
            case "Deblocking":
            case "Buy":
                if (UIManager.ActiveLevel2 == 0)
                {
                    showFunctionEnable(FunctionEnable);
                    return;
                }
                if (UIManager.UIFocus == "selectPlane")
                {
                    UIManager.isClickButton = true;
                    if (UIManager.planeUnlock[curPlane] == 1)
                    {
                        labelPlane.enabled = false;
                        pcPosition.gameObject.SetActiveRecursively(false);
                        UIManager.UIFocus = "UpAtt";
                        AttPanel();
                        PowerfullText();
                    }
                    else if (UIManager.LessGold(price[curPlane]))
                    {
                        UIManager.planeUnlock[curPlane] = 1;
                        ChangeBuyButton();
                        ChangeAtt();
                        UIManager.isClickButton = false;
                        UIManager.UIManagerScript.SaveData();
                    }
                    else if (UIManager.LessDiamond(damond[curPlane]))
                    {
                        UIManager.planeUnlock[curPlane] = 1;
                        ChangeBuyButton();
                        ChangeAtt();
                        UIManager.isClickButton = false;
                        UIManager.UIManagerScript.SaveData();
                    }
                    else
                    {
                        pcPosition.gameObject.SetActiveRecursively(false);
                        // Billing mode 2 is chosen when the diamond shortfall is 40 or less, and 0
                        // otherwise. For example, plane 3 needs 200, so with 170 diamonds the
                        // shortfall is 30 and mode 2 is used.
                        if (damond[curPlane] - UIManager.diamond <= 40)
                        {
                            UIManager.BillingState = 2;
                        }
                        else
                        {
                            UIManager.BillingState = 0;
                        }
                        UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
                    }
                }
                break;
            // Opens the game shop only once the guide is finished and ActiveLevel2 is 1; otherwise
            // it shows the function-enable popup.
            case "Pay":
                if (UIManager.isGuideFinished == 1 && UIManager.ActiveLevel2 == 1)
                {
                    UIManager.isClickButton = true;
                    pcPosition.gameObject.SetActiveRecursively(false);
                    UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameShop);
                }
                else
                {
                    showFunctionEnable(FunctionEnable);
                    return;
                }
                break;
            // Chooses the price from the gap to full. A gap of 1 uses the level-5 diamond price
            // and a gap of 2 the level-4 price, both through LessDiamondS. Larger gaps cost
            // attUpCoins[gap - 2] gold, or that amount divided by 1000 in diamonds. For example, a
            // gap of 4 uses attUpCoins[2].
            case "UpGrade01":
                if (PCManager.PCManagerScript.pc[curPlane].fireAttFull - PCManager.PCManagerScript.pc[curPlane].fireAtt == 1)
                {
                    LessDiamondS(1, 5);
                }
                else
                {
                    if (PCManager.PCManagerScript.pc[curPlane].fireAttFull - PCManager.PCManagerScript.pc[curPlane].fireAtt == 2)
                    {
                        LessDiamondS(1, 4);
                    }
                    else
                    {
                        if (PCManager.PCManagerScript.pc[curPlane].fireAtt == 10 || PCManager.PCManagerScript.pc[curPlane].fireAttFull - PCManager.PCManagerScript.pc[curPlane].fireAtt == 1)
                        {
                            break;
                        }
                        int j = PCManager.PCManagerScript.pc[curPlane].fireAttFull - PCManager.PCManagerScript.pc[curPlane].fireAtt - 2;
                        if (UIManager.LessGold(PCManager.PCManagerScript.pc[curPlane].attUpCoins[j]))
                        {
                            PCManager.PCManagerScript.pc[curPlane].fireAtt++;
                            ChangeAtt();
                            upAttText(1);
                        }
                        else if (UIManager.LessDiamond(PCManager.PCManagerScript.pc[curPlane].attUpCoins[j] / 1000))
                        {
                            PCManager.PCManagerScript.pc[curPlane].fireAtt++;
                            ChangeAtt();
                            upAttText(1);
                        }
                        else
                        {
                            // If both charges fail, billing opens. BillingState is set to 2 only
                            // when the diamond cost is 40 or less; otherwise the previous mode
                            // stays.
                            if (PCManager.PCManagerScript.pc[curPlane].attUpCoins[j] / 1000 <= 40)
                            {
                                UIManager.BillingState = 2;
                            }
                            UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
                        }
                    }
                }
                break;
            // Dodge upgrades follow the same price rules as fire, using early breaks instead of
            // nested else blocks.
            case "UpGrade02":
                if (PCManager.PCManagerScript.pc[curPlane].dodgeAttFull - PCManager.PCManagerScript.pc[curPlane].dodgeAtt == 1)
                {
                    LessDiamondS(2, 5);
                    break;
                }
                if (PCManager.PCManagerScript.pc[curPlane].dodgeAttFull - PCManager.PCManagerScript.pc[curPlane].dodgeAtt == 2)
                {
                    LessDiamondS(2, 4);
                    break;
                }
                if (PCManager.PCManagerScript.pc[curPlane].dodgeAtt == 10 || PCManager.PCManagerScript.pc[curPlane].dodgeAttFull - PCManager.PCManagerScript.pc[curPlane].dodgeAtt == 1)
                {
                    break;
                }
                int i = PCManager.PCManagerScript.pc[curPlane].dodgeAttFull - PCManager.PCManagerScript.pc[curPlane].dodgeAtt - 2;
                if (UIManager.LessGold(PCManager.PCManagerScript.pc[curPlane].attUpCoins[i]))
                {
                    PCManager.PCManagerScript.pc[curPlane].dodgeAtt++;
                    ChangeAtt();
                    upAttText(2);
                }
                else if (UIManager.LessDiamond(PCManager.PCManagerScript.pc[curPlane].attUpCoins[i] / 1000))
                {
                    PCManager.PCManagerScript.pc[curPlane].dodgeAtt++;
                    ChangeAtt();
                    upAttText(2);
                }
                else
                {
                    if (PCManager.PCManagerScript.pc[curPlane].attUpCoins[i] / 1000 <= 40)
                    {
                        UIManager.BillingState = 2;
                    }
                    UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
                }
                break;
            // Armor upgrades follow the same price rules; here the label is refreshed before the
            // attributes are redrawn.
            case "UpGrade03":
                if (PCManager.PCManagerScript.pc[curPlane].armorAttFull - PCManager.PCManagerScript.pc[curPlane].armorAtt == 1)
                {
                    LessDiamondS(3, 5);
                    break;
                }
                if (PCManager.PCManagerScript.pc[curPlane].armorAttFull - PCManager.PCManagerScript.pc[curPlane].armorAtt == 2)
                {
                    LessDiamondS(3, 4);
                    break;
                }
                if (PCManager.PCManagerScript.pc[curPlane].armorAtt == 10 || PCManager.PCManagerScript.pc[curPlane].armorAttFull - PCManager.PCManagerScript.pc[curPlane].armorAtt == 1)
                {
                    break;
                }
                int k = PCManager.PCManagerScript.pc[curPlane].armorAttFull - PCManager.PCManagerScript.pc[curPlane].armorAtt - 2;
                if (UIManager.LessGold(PCManager.PCManagerScript.pc[curPlane].attUpCoins[k]))
                {
                    PCManager.PCManagerScript.pc[curPlane].armorAtt++;
                    upAttText(3);
                    ChangeAtt();
                }
                else if (UIManager.LessDiamond(PCManager.PCManagerScript.pc[curPlane].attUpCoins[k] / 1000))
                {
                    PCManager.PCManagerScript.pc[curPlane].armorAtt++;
                    upAttText(3);
                    ChangeAtt();
                }
                else
                {
                    if (PCManager.PCManagerScript.pc[curPlane].attUpCoins[k] / 1000 <= 40)
                    {
                        UIManager.BillingState = 2;
                    }
                    UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
                }
                break;
            // Each max-upgrade button is ignored when its attribute is already 10.
            case "PowerfulUpgrade1":
                if (PCManager.PCManagerScript.pc[curPlane].fireAtt != 10)
                    this.upPowerfull(1);
                break;
            case "PowerfulUpgrade2":
                if (PCManager.PCManagerScript.pc[curPlane].dodgeAtt != 10)
                    this.upPowerfull(2);
                break;
            case "PowerfulUpgrade3":
                if (PCManager.PCManagerScript.pc[curPlane].armorAtt != 10)
                    this.upPowerfull(3);
                break;
            case "PowerfulUpgrade":
                break;
        }
    }

    /// <summary>
    /// Writes the next-step cost label for one attribute, using index 5 - gap into Damonds. Indices
    /// 0 to 2 show a gold price (1000 times the diamond figure) "or" a diamond price. Indices 3 and
    /// 4, which are the steps LessDiamondS sells, show diamonds only. When the gap is zero or less,
    /// this label and the attribute's max-upgrade label are emptied.
    /// </summary>
    private void upAttText(int i)
    {
        if (i == 1)
        {
            int gap = PCManager.PCManagerScript.pc[curPlane].fireAttFull - PCManager.PCManagerScript.pc[curPlane].fireAtt;
            if (5 - gap <= 2)
            {
                upLabel01.text = "c" + PCManager.PCManagerScript.pc[curPlane].Damonds[5 - gap] * 1000 + "ord" + PCManager.PCManagerScript.pc[curPlane].Damonds[5 - gap];
            }
            else if (5 - gap == 3 || 5 - gap == 4)
            {
                upLabel01.text = "d" + PCManager.PCManagerScript.pc[curPlane].Damonds[5 - gap];
            }
            if (gap <= 0)
            {
                upLabel01.text = string.Empty;
                PowerfulUpgradeLabel[0].text = string.Empty;
            }
        }
        if (i == 2)
        {
            int gap = PCManager.PCManagerScript.pc[curPlane].dodgeAttFull - PCManager.PCManagerScript.pc[curPlane].dodgeAtt;
            if (5 - gap <= 2)
            {
                upLabel02.text = "c" + PCManager.PCManagerScript.pc[curPlane].Damonds[5 - gap] * 1000 + "ord" + PCManager.PCManagerScript.pc[curPlane].Damonds[5 - gap];
            }
            else if (5 - gap == 3 || 5 - gap == 4)
            {
                upLabel02.text = "d" + PCManager.PCManagerScript.pc[curPlane].Damonds[5 - gap];
            }
            if (gap <= 0)
            {
                PowerfulUpgradeLabel[1].text = string.Empty;
                upLabel02.text = string.Empty;
            }
        }
        if (i == 3)
        {
            int gap = PCManager.PCManagerScript.pc[curPlane].armorAttFull - PCManager.PCManagerScript.pc[curPlane].armorAtt;
            if (5 - gap <= 2)
            {
                upLabel03.text = "c" + PCManager.PCManagerScript.pc[curPlane].Damonds[5 - gap] * 1000 + "ord" + PCManager.PCManagerScript.pc[curPlane].Damonds[5 - gap];
            }
            else if (5 - gap == 3 || 5 - gap == 4)
            {
                upLabel03.text = "d" + PCManager.PCManagerScript.pc[curPlane].Damonds[5 - gap];
            }
            if (gap <= 0)
            {
                upLabel03.text = string.Empty;
                PowerfulUpgradeLabel[2].text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Sets attribute i to 10 for a per-plane diamond price of 10, 40, 60 or 100. When the charge
    /// fails, planes 0 and 1 always open billing with mode 2. Planes 2 and 3 use mode 2 only when
    /// the shortfall is under 40; for example, plane 3 with 30 diamonds has a shortfall of 70, so
    /// mode 0 is used.
    /// </summary>
    private void upPowerfull(int i)
    {
        switch (curPlane)
        {
            case 0:
                if (UIManager.LessDiamond(10))
                {
                    PowerfulUpgradeMessage("Positive", i);
                    UIManager.UIManagerScript.SaveData();
                    upAttText(i);
                    instensifyFullEffect(i);
                }
                else
                {
                    UIManager.BillingState = 2;
                    UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
                }
                break;
            case 1:
                if (UIManager.LessDiamond(40))
                {
                    PowerfulUpgradeMessage("Positive", i);
                    UIManager.UIManagerScript.SaveData();
                    upAttText(i);
                    instensifyFullEffect(i);
                }
                else
                {
                    UIManager.BillingState = 2;
                    UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
                }
                break;
            case 2:
                if (UIManager.LessDiamond(60))
                {
                    PowerfulUpgradeMessage("Positive", i);
                    UIManager.UIManagerScript.SaveData();
                    upAttText(i);
                    instensifyFullEffect(i);
                }
                else
                {
                    if (60 - UIManager.diamond < 40)
                    {
                        UIManager.BillingState = 2;
                    }
                    else
                    {
                        UIManager.BillingState = 0;
                    }
                    UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
                }
                break;
            case 3:
                if (UIManager.LessDiamond(100))
                {
                    PowerfulUpgradeMessage("Positive", i);
                    UIManager.UIManagerScript.SaveData();
                    upAttText(i);
                    instensifyFullEffect(i);
                }
                else
                {
                    if (100 - UIManager.diamond < 40)
                    {
                        UIManager.BillingState = 2;
                    }
                    else
                    {
                        UIManager.BillingState = 0;
                    }
                    UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
                }
                break;
        }
    }

    /// <summary>
    /// Sets attribute i to 10 and lights its fifth pip. The save at the start runs before the
    /// change; the following ChangeAtt saves again with the new value.
    /// </summary>
    private void FullAtt(int i)
    {
        UIManager.UIManagerScript.SaveData();
        switch (i)
        {
            case 1:
                upSprite01[4].enabled = true;
                PCManager.PCManagerScript.pc[curPlane].fireAtt = 10;
                break;
            case 2:
                upSprite02[4].enabled = true;
                PCManager.PCManagerScript.pc[curPlane].dodgeAtt = 10;
                break;
            case 3:
                upSprite03[4].enabled = true;
                PCManager.PCManagerScript.pc[curPlane].armorAtt = 10;
                break;
        }
        ChangeAtt();
        upAttText(i);
        instensifyFullEffect(i);
    }

    /// <summary>
    /// Raises attribute i by one and lights its fourth pip. As with FullAtt, ChangeAtt saves after
    /// the change.
    /// </summary>
    private void Level4Att(int i)
    {
        UIManager.UIManagerScript.SaveData();
        switch (i)
        {
            case 1:
                upSprite01[3].enabled = true;
                PCManager.PCManagerScript.pc[curPlane].fireAtt++;
                break;
            case 2:
                upSprite02[3].enabled = true;
                PCManager.PCManagerScript.pc[curPlane].dodgeAtt++;
                break;
            case 3:
                upSprite03[3].enabled = true;
                PCManager.PCManagerScript.pc[curPlane].armorAtt++;
                break;
        }
        ChangeAtt();
        upAttText(i);
    }

    /// <summary>
    /// Diamond-only prices for the last two steps, by plane. AttLevel 5 costs 8, 30, 40 or 70;
    /// AttLevel 4 costs 4, 10, 20 or 30. Every failure opens billing; the level-5 failure for plane
    /// 3 leaves BillingState unchanged.
    /// </summary>
    private void LessDiamondS(int i, int AttLevel)
    {
        if (AttLevel == 5)
        {
            switch (curPlane)
            {
                case 0:
                    if (UIManager.LessDiamond(8))
                    {
                        FullAtt(i);
                        break;
                    }
                    UIManager.BillingState = 2;
                    UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
                    break;
                case 1:
                    if (UIManager.LessDiamond(30))
                    {
                        FullAtt(i);
                        break;
                    }
                    UIManager.BillingState = 2;
                    UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
                    break;
                case 2:
                    if (UIManager.LessDiamond(40))
                    {
                        FullAtt(i);
                        break;
                    }
                    UIManager.BillingState = 2;
                    UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
                    break;
                case 3:
                    if (UIManager.LessDiamond(70))
                    {
                        FullAtt(i);
                        break;
                    }
                    UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
                    break;
            }
        }
        if (AttLevel == 4)
        {
            switch (curPlane)
            {
                case 0:
                    if (UIManager.LessDiamond(4))
                    {
                        Level4Att(i);
                        break;
                    }
                    UIManager.BillingState = 2;
                    UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
                    break;
                case 1:
                    if (UIManager.LessDiamond(10))
                    {
                        Level4Att(i);
                        break;
                    }
                    UIManager.BillingState = 2;
                    UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
                    break;
                case 2:
                    if (UIManager.LessDiamond(20))
                    {
                        Level4Att(i);
                        break;
                    }
                    UIManager.BillingState = 2;
                    UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
                    break;
                case 3:
                    if (UIManager.LessDiamond(30))
                    {
                        Level4Att(i);
                        break;
                    }
                    UIManager.BillingState = 2;
                    UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
                    break;
            }
        }
    }

    /// <summary>
    /// On "Positive", records achievement 4, sets attribute i to 10 and redraws. The achievement 7
    /// check runs on every call, and fires when fire, dodge and armor are all 10.
    /// </summary>
    private void PowerfulUpgradeMessage(string result, int i)
    {
        if (result == "Positive")
        {
            UIManager.ChangeAchievement(4);
            if (i == 1)
            {
                PCManager.PCManagerScript.pc[curPlane].fireAtt = 10;
            }
            if (i == 2)
            {
                PCManager.PCManagerScript.pc[curPlane].dodgeAtt = 10;
            }
            if (i == 3)
            {
                PCManager.PCManagerScript.pc[curPlane].armorAtt = 10;
            }
            ChangeAtt();
        }
        if (PCManager.PCManagerScript.pc[curPlane].armorAtt == 10 && PCManager.PCManagerScript.pc[curPlane].dodgeAtt == 10 && PCManager.PCManagerScript.pc[curPlane].fireAtt == 10)
        {
            UIManager.ChangeAchievement(7);
        }
    }

    private void PowerfulUpgradeMessage1(string result)
    {
        if (result == "Positive")
        {
        }
    }

    private void spriteFit()
    {
    }

    /// <summary>
    /// Finish callback for the arrow slide tween; it releases both click locks.
    /// </summary>
    private void closeIsClick()
    {
        UIManager.isClickButton = false;
        isClickButton1 = true;
    }

    /// <summary>
    /// Spins the current plane's model about its forward axis at 20 degrees per second.
    /// </summary>
    private void pc_Rotation()
    {
        pcRotation[curPlane].Rotate(UnityEngine.Vector3.forward, -20f * UnityEngine.Time.deltaTime);
    }

    private void StartAnima()
    {
    }

    /// <summary>
    /// Skips a missing prefab through Unity's object-to-bool check. Otherwise it places a copy
    /// under the UI parent at normal scale and z = -560. Unity names the copy after the prefab with
    /// "(Clone)" appended.
    /// </summary>
    private void showFunctionEnable(UnityEngine.GameObject logicPrefab)
    {
        if (logicPrefab)
        {
            UnityEngine.GameObject logic = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(logicPrefab);
            logic.transform.parent = UIManager.UIManagerScript.uiParent;
            logic.transform.localScale = UnityEngine.Vector3.one;
            logic.transform.localPosition = new UnityEngine.Vector3(0f, 0, -560);
        }
    }
}
