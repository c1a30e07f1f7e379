/*
 * Runs an upgrade screen for the current plane's three attributes: fire, dodge and armor. Each
 * attribute's room to grow is its Full value minus its current value. ButtonMessage routes UI
 * button names to one-step upgrades paid through CanChangeValue, to full upgrades priced by
 * fullDiamond, or to the billing, shop and return flows. After every change, ChangeaddAtt
 * recomputes the three remaining values and ChangeUpShow redraws each row. curPlane is read from
 * PCManager in OnEnable and must be set before any of these run.
 */
using UnityEngine;
using System.Collections;

public class LeadUpAtt : MonoBehaviour 
{

	/// <summary>
	/// One entry per plane; Start fills the current plane's sprites and empties the rest.
	/// </summary>
	public Name[] planeName;

	public UILabel coinsLabel;
	public UILabel diamondLabel;

	public GameObject payObj;
	public GameObject[] addAttButton;
	public GameObject PowerfulUpgradeObj;

	/// <summary>
	/// Level sprites for the fire, dodge and armor rows; ChangeUpShow enables the first 5 minus
	/// remaining of each.
	/// </summary>
	public UISprite[] upSprite01;
	public UISprite[] upSprite02;
	public UISprite[] upSprite03;
	public UISprite max01;
	public UISprite max02;
	public UISprite max03;
	public UISprite[] addAttButton01;
	public UISprite[] addAttButton02;
	public UISprite[] addAttButton03;

	public UILabel upLabel01;
	public UILabel upLabel02;
	public UILabel upLabel03;

	public UILabel upFullLabel01;
	public UILabel upFullLabel02;
	public UILabel upFullLabel03;

	private float LineFillAmount;

	/// <summary>
	/// Index into PCManager's pc array, used for every attribute and price lookup.
	/// </summary>
	private int curPlane;

	public TweenPosition addattPanel;

	public GameObject return1;

	/// <summary>
	/// Hides the GameFail panel, caches the current plane and redraws the rows. It runs before
	/// Start on the first enable, so Start's highlight loop sees the right curPlane. Start runs
	/// only once, so later enables refresh the rows but not the name highlight.
	/// </summary>
	void OnEnable()
    {
        GameObject.Find("GameFail(Clone)").GetComponent<UIPanel>().alpha = 0f;
		curPlane = PCManager.PCManagerScript.currentPC;

        Debug.Log("curPlane = " + curPlane);
        ChangeaddAtt();
    }
	void Start()
	{
		for(int i = 0;i < planeName.Length;i++)
		{
			for(int j = 0;j < planeName[i].name.Length;j++)
			{
				if(i == curPlane)
				{
					planeName[i].name[j].fillAmount = 1.0f;
				}
				else
				{
					planeName[i].name[j].fillAmount = 0.0f;
				}
			}
		}
	}
	// Update is called once per frame
	void Update () 
	{
        // Escape takes the same path as the Return button.
        if (Input .GetKeyDown(KeyCode.Escape))
        {
            this.ButtonMessage("Return");
        }

        // Currency labels are rewritten every frame so changes made elsewhere show at once.
        diamondLabel.text = "d" + UIManager.diamond.ToString();
        coinsLabel.text = "c" + UIManager.golds;
	}
	/// <summary>
	/// Dispatches by button name; any name not listed falls through the switch and does nothing.
	/// </summary>
	void ButtonMessage(string name)
	{
		switch(name)
		{
			// Remaining is fireAttFull minus fireAtt. If CanChangeValue accepts, fireAtt rises by
			// one when remaining is above 1, or is set to 10 when it is exactly 1. Otherwise
			// billing opens with state 2. UpGrade02 and UpGrade03 do the same for dodge and armor.
			case "UpGrade01":
				if(CanChangeValue(PCManager.PCManagerScript.pc[curPlane].fireAttFull - PCManager.PCManagerScript.pc[curPlane].fireAtt))
				{
                    if (PCManager.PCManagerScript.pc[curPlane].fireAttFull - PCManager.PCManagerScript.pc[curPlane].fireAtt > 1)
                    {
                        PCManager.PCManagerScript.pc[curPlane].fireAtt++;
                    }
					else if(PCManager.PCManagerScript.pc[curPlane].fireAttFull - PCManager.PCManagerScript.pc[curPlane].fireAtt == 1)
					{
						PCManager.PCManagerScript.pc[curPlane].fireAtt = 10;
					}
                    ChangeaddAtt();
				}
				else
				{
					UIManager.BillingState = 2;
					UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
				}
				break;
			case "UpGrade02":
				UnityEngine.Debug.Log("QX : Up 02");
				if(CanChangeValue(PCManager.PCManagerScript.pc[curPlane].dodgeAttFull - PCManager.PCManagerScript.pc[curPlane].dodgeAtt))
				{
                    if (PCManager.PCManagerScript.pc[curPlane].dodgeAttFull - PCManager.PCManagerScript.pc[curPlane].dodgeAtt > 1)
                    {
                        PCManager.PCManagerScript.pc[curPlane].dodgeAtt++;
                    }
					else if(PCManager.PCManagerScript.pc[curPlane].dodgeAttFull - PCManager.PCManagerScript.pc[curPlane].dodgeAtt == 1)
					{
						PCManager.PCManagerScript.pc[curPlane].dodgeAtt = 10;
					}
                    ChangeaddAtt();
				}
				else
				{
					UIManager.BillingState = 2;
					UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
				}
				break;
			case "UpGrade03":
				if(CanChangeValue(PCManager.PCManagerScript.pc[curPlane].armorAttFull - PCManager.PCManagerScript.pc[curPlane].armorAtt))
				{
                    if (PCManager.PCManagerScript.pc[curPlane].armorAttFull - PCManager.PCManagerScript.pc[curPlane].armorAtt > 1)
                    {
                        PCManager.PCManagerScript.pc[curPlane].armorAtt++;
                    }
					else if(PCManager.PCManagerScript.pc[curPlane].armorAttFull - PCManager.PCManagerScript.pc[curPlane].armorAtt == 1)
					{
						PCManager.PCManagerScript.pc[curPlane].armorAtt = 10;
					}
                    ChangeaddAtt();
				}
				else
				{
					UIManager.BillingState = 2;
					UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.Billing);
				}
				break;
			// Sets the attribute to 10 in one step if LessDiamond accepts fullDiamond. Otherwise
			// billing opens with state 2 for prices up to 40 and state 0 above, so fullDiamond 30
			// gives 2 and 50 gives 0.
			case "PowerfulUpgrade1":
				if(UIManager.LessDiamond(PCManager.PCManagerScript.pc[curPlane].fullDiamond))
				{
					PCManager.PCManagerScript.pc[curPlane].fireAtt = 10;
                    ChangeaddAtt();
				}
				else
				{
                    if (PCManager.PCManagerScript.pc[curPlane].fullDiamond <= 40)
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
			case "PowerfulUpgrade2":
				if(UIManager.LessDiamond(PCManager.PCManagerScript.pc[curPlane].fullDiamond))
				{
					PCManager.PCManagerScript.pc[curPlane].dodgeAtt = 10;
                    ChangeaddAtt();
				}
				else
				{
                    if (PCManager.PCManagerScript.pc[curPlane].fullDiamond <= 40)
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
			case "PowerfulUpgrade3":
				if(UIManager.LessDiamond(PCManager.PCManagerScript.pc[curPlane].fullDiamond))
				{
					PCManager.PCManagerScript.pc[curPlane].armorAtt = 10;
                    ChangeaddAtt();
				}
				else
				{
                    if (PCManager.PCManagerScript.pc[curPlane].fullDiamond <= 40)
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
			case "Pay":
				UIManager.isClickButton = true;
				UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameShop);
				break;
			case "Buy":
				addattPanel.Toggle();
				break;
			// Both return names share one coroutine.
			case "Return1":
			case "Return":
                StartCoroutine(Return());
				
				break;
		}
	}
	AsyncOperation async; 

	/// <summary>
	/// Loads the "Null" scene asynchronously and waits for it to finish. Then it removes the
	/// GameRun instance, switches the UI to plane selection and destroys this screen. Destroy is
	/// deferred to the end of the frame, so the timeScale restore after it still runs.
	/// </summary>
	IEnumerator Return()
	{
        async = Application.LoadLevelAsync("Null");
        yield return async;
        Destroy(UIManager.UIManagerScript.uiParent.FindChild("GameRun(Clone)").gameObject);
        UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.SelectPlane);
        Destroy(gameObject);
        Time.timeScale = UIManager.UIManagerScript.scaleTime;
	}

	/// <summary>
	/// Reveals the return button; nothing in this class calls it.
	/// </summary>
	void AnimaFinish()
	{
		return1.SetActive(true);
	}
	
	/// <summary>
	/// Returns whether the next level can be paid for, given _value levels remaining. The price
	/// index is 5 minus _value, so remaining 5, 4 and 3 use Damonds[0..2], and remaining 2 and 1
	/// use Damonds[3..4]. With 3 or more left, gold at 1000 times the price is tried before
	/// diamonds. For example, remaining 4 tries Damonds[1]*1000 gold, then Damonds[1] diamonds.
	/// Zero or less returns false.
	/// </summary>
	bool CanChangeValue(int _value)
	{
        Debug.Log(_value);
		if(_value >= 3)
		{
			if(UIManager.LessGold(PCManager.PCManagerScript.pc[curPlane].Damonds[5 -_value]*1000))
			{
				return true;
			}
			else if(UIManager.LessDiamond(PCManager.PCManagerScript.pc[curPlane].Damonds[5 -_value]))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		else if(_value == 2 || _value == 1)
		{
			if(UIManager.LessDiamond(PCManager.PCManagerScript.pc[curPlane].Damonds[5 -_value]))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		return false;
	}


    /// <summary>
    /// Recomputes remaining levels for all three attributes from PCManager and redraws each row;
    /// call it after any attribute change.
    /// </summary>
    void ChangeaddAtt()
    {
        int fireValue = PCManager.PCManagerScript.pc[curPlane].fireAttFull - PCManager.PCManagerScript.pc[curPlane].fireAtt;
        Debug.Log("fireValue = " + fireValue);
        int dodgeValue = PCManager.PCManagerScript.pc[curPlane].dodgeAttFull - PCManager.PCManagerScript.pc[curPlane].dodgeAtt;
        Debug.Log("dodgeValue = " + dodgeValue);
        int armorValue = PCManager.PCManagerScript.pc[curPlane].armorAttFull - PCManager.PCManagerScript.pc[curPlane].armorAtt;
        Debug.Log("armorValue = " + armorValue);

        ChangeUpShow(upSprite01, addAttButton01, max01, upLabel01, upFullLabel01, fireValue);
        ChangeUpShow(upSprite02, addAttButton02, max02, upLabel02, upFullLabel02, dodgeValue);
        ChangeUpShow(upSprite03, addAttButton03, max03, upLabel03, upFullLabel03, armorValue);
    }

    /// <summary>
    /// Draws one row from its remaining value; for example, remaining 2 enables level sprites 0 to
    /// 2. The price label shows coins and diamonds from 3 up and diamonds only at 1 or 2. At 0 or
    /// below it is cleared and the max sprite appears.
    /// </summary>
    void ChangeUpShow(UISprite[] levelSprites, UISprite[] addButtons, UISprite _max, UILabel _label, UILabel _fullLabel,int _value)
	{
        diamondLabel.text = "d" + UIManager.diamond.ToString();
        coinsLabel.text = "c" + UIManager.golds;
        for (int i = 0;i < levelSprites.Length;i++)
		{
			if(i < 5 - _value)
			{
                levelSprites[i].enabled = true;
			}
			else
			{
                levelSprites[i].enabled = false;
			}
		}

		_fullLabel.text = "d" + PCManager.PCManagerScript.pc[curPlane].fullDiamond.ToString();
        _max.alpha = 0.0f;
		if(_value >= 3)
		{
			// This shows both the coin price and the diamond price.
			_label.text = "c" + PCManager.PCManagerScript.pc[curPlane].Damonds[5 -_value] * 1000 + "ord" + PCManager.PCManagerScript.pc[curPlane].Damonds[5 -_value];
		}
        else if (_value == 1 )
        {
            _label.text = "d" + (PCManager.PCManagerScript.pc[curPlane].Damonds[5 - _value]).ToString();
        }
        else if (_value == 2)
        {
            _label.text = "d" + (PCManager.PCManagerScript.pc[curPlane].Damonds[5 - _value]).ToString();
        }
        else if (_value <= 0)
        {
            _label.text = string.Empty;
            _fullLabel.text = string.Empty;
            _max.alpha = 1.0f;

            // Each button is dimmed and its parent's BoxCollider disabled so it no longer takes
            // clicks; this class never re-enables them.
            for (int m = 0; m < addButtons.Length; m++)
            {
                addButtons[m].alpha = 0.3f;
                addButtons[m].transform.parent.GetComponent<BoxCollider>().enabled = false;
            }
        }
    }
}
