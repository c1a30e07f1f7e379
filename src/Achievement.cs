/*
 * Shows two pages of eight achievement entries whose look follows UIManager.GameAchievement, where
 * 0, 1 and 2 select which of the weiwancheng, lingqu and yilingqu textures is shown. ButtonMessage
 * records button names in curButton and, for page changes or Return, locks input with
 * UIManager.isClickButton and starts tweens. AnimaFinish then advances by curButton, swapping page
 * groups, sliding rows in and finally releasing the lock. The lingqu buttons set an entry to 2,
 * add its gives amount of gold and save. Change redraws after each accepted button.
 */
using UnityEngine;

public class Achievement : MonoBehaviour
{
	public UITexture next;
	public UITexture pre;
	
	public UITexture[] alpha;
	
	public UITweener[] tween;
	/// <summary>
	/// One Group per page, indexed by curPage and prePage, so entries for pages 0 and 1 are needed.
	/// </summary>
	public Group[] group;
	
	public UISprite[] button;

	int prePage = 0;
	int curPage = 0;
	

	/// <summary>
	/// Drives AnimaFinish: "init" then "playOver" on opening, "play" then "playOver" on a page
	/// change, or "Return".
	/// </summary>
	string curButton = "init";
	
	public UITexture[] weiwancheng;
	public UITexture[] lingqu;
	public UITexture[] yilingqu;
	public UILabel[] jinbi;
	
	void Start()
	{
		// The count of eight is fixed, so each of the four state arrays needs at least eight
		// entries; Change then applies the saved states.
		for (int i=0;i<8;i++)
		{
		   weiwancheng[i].gameObject.SetActive(true);
		   lingqu[i].gameObject.SetActive(false);
		   yilingqu[i].gameObject.SetActive(false);
		   jinbi[i].gameObject.SetActive(true);
		}
		Change();
		UIManager.isClickButton = true;

		for (int i = 0; i < tween.Length; i++) 
		{
			tween[i].Toggle();	
		}
		transform.localPosition = new Vector3(0, 0, -500);
        
		
	}
	
	/// <summary>
	/// With inv false each row of the page slides in from x -450 to 0; with inv true it slides out
	/// from 0 to 450. Row i keeps y = -i*125+200, so row 0 sits at 200 and row 3 at -175. Reset
	/// rewinds each tween before enabling it.
	/// </summary>
	void PlayTP(bool inv, int page)
	{
		if (!inv)
		{
			for (int i = 0; i < group[page].itemTP.Length; i++) 
			{
				group[page].itemTP[i].from = new Vector3(-450, -i*125+200, 0);
				group[page].itemTP[i].to = new Vector3(0, -i*125+200, 0);
				group[page].itemTP[i].Reset();
				group[page].itemTP[i].enabled = true;
			}
		}
		else
		{
			for (int i = 0; i < group[page].itemTP.Length; i++) 
			{
				group[page].itemTP[i].from = new Vector3(0, -i*125+200, 0);
				group[page].itemTP[i].to = new Vector3(450, -i*125+200, 0);
				group[page].itemTP[i].Reset();
				group[page].itemTP[i].enabled = true;
			}
		}
	}
	
	/// <summary>
	/// Page 0 dims pre to alpha 0.2 and shows next fully, and page 1 does the reverse. Each entry
	/// is then drawn by its state: 0 dims alpha[i] and shows weiwancheng with jinbi, 1 shows lingqu
	/// with jinbi at full alpha, and 2 shows only yilingqu, leaving alpha as it was. Both loops run
	/// to GameAchievement.Length, so alpha and the state arrays must be at least that long.
	/// </summary>
	void Change()
	{

        if (curPage == 0)
        {
            next.color = new Color(1, 1, 1, 1);
            pre.color = new Color(1, 1, 1, 0.2f);
        }
        else if (curPage == 1)
        {
            pre.color = new Color(1, 1, 1, 1);
            next.color = new Color(1, 1, 1, 0.2f);
        }
        for (int i = 0; i < UIManager.GameAchievement.Length; i++)
        {
			if (UIManager.GameAchievement[i] == 0)
			{
				alpha[i].color = new Color(1, 1, 1, 0.2f);
			}
			else if (UIManager.GameAchievement[i] == 1)
			{
				alpha[i].color = new Color(1, 1, 1, 1);
			}
		}
		for (int i = 0; i < UIManager.GameAchievement.Length; i++)
		{
			if (UIManager.GameAchievement[i] == 0)
			{
				jinbi[i].gameObject.SetActive(true);
				weiwancheng[i].gameObject.SetActive(true);
			    lingqu[i].gameObject.SetActive(false);
			    yilingqu[i].gameObject.SetActive(false);		
			}
			else if (UIManager.GameAchievement[i] == 1)
			{
				jinbi[i].gameObject.SetActive(true);
				lingqu[i].gameObject.SetActive(true);
			    yilingqu[i].gameObject.SetActive(false);
			    weiwancheng[i].gameObject.SetActive(false);				
			}
			else if (UIManager.GameAchievement[i] == 2)
			{
				jinbi[i].gameObject.SetActive(false);
				weiwancheng[i].gameObject.SetActive(false);
			    lingqu[i].gameObject.SetActive(false);
			    yilingqu[i].gameObject.SetActive(true);	
			}
		}
		
	}
	
	/// <summary>
	/// Advances by curButton. Opening slides the rows in and moves to "playOver", which releases
	/// input. "play" hides the old page group, shows the new one and slides its rows in. "Return"
	/// reopens the main menu only when the previous state was MainMenu, then destroys the panel.
	/// </summary>
	void AnimaFinish()
    {
        switch (curButton)
        {
            case "init":
				
				
                PlayTP(false, curPage);
                curButton = "playOver";
				
				
                break;
            case "playOver":
                UIManager.isClickButton = false;
				curButton = string.Empty;
				
                break;
			 case "play":
				NGUITools.SetActive(group[prePage].obj, false);
                NGUITools.SetActive(group[curPage].obj, true);
                PlayTP(false, curPage);
                curButton = "playOver";
				
                break;
            case "Return":
                if (UIManager.UIManagerScript.preUIState == UIManager.UISTATE.MainMenu)
                {
                    UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.MainMenu);
                }
			    Destroy(gameObject);
				UIManager.isClickButton = false;
				break;

			
        }
    }
	
	/// <summary>
	/// Ignored while another animation holds UIManager.isClickButton.
	/// </summary>
	void ButtonMessage(string name)
    {
		if(UIManager.isClickButton)
		{
			return;
		}
		curButton=name;
        switch (name)
        {
            case "Return":
				UIManager.isClickButton = true;
			    for (int i = 0; i < tween.Length; i++) 
				{
					tween[i].Toggle();	
				}
                // When opened from somewhere other than the main menu, an object named
                // WaitStart_new(Clone) must exist, or Find returns null and the call throws.
                if (UIManager.UIManagerScript.preUIState != UIManager.UISTATE.MainMenu)
                {
                    UnityEngine.GameObject.Find("WaitStart_new(Clone)").SendMessage("changeAchievment");
                }
                
                break;

            case "Pre":
                // The current rows slide out and curButton becomes "play", so AnimaFinish then
                // swaps the groups using prePage; the arrow colours change right away.
                if (curPage != 0)
                {
				    UIManager.isClickButton = true;
                    PlayTP(true, curPage);
					curButton = "play";
					prePage = curPage;
					curPage = 0;
					if (curPage == 0)
			               {
				              next.color = new Color(1, 1, 1, 1);
				              pre.color = new Color(1, 1, 1, 0.2f);
			                }
			                else if (curPage == 1)
			               {
				              pre.color = new Color(1, 1, 1, 1);
				              next.color = new Color(1, 1, 1, 0.2f);
			                }
                }
                break;
            case "Next":
                if (curPage != 1)
                {
					UIManager.isClickButton = true;
                    PlayTP(true, curPage);
					curButton = "play";
					prePage = curPage;
					curPage = 1;
					if (curPage == 0)
			               {
				              next.color = new Color(1, 1, 1, 1);
				              pre.color = new Color(1, 1, 1, 0.2f);
			                }
			                else if (curPage == 1)
			               {
				              pre.color = new Color(1, 1, 1, 1);
				              next.color = new Color(1, 1, 1, 0.2f);
			                }
                }
                break;
            // Each lingqu case marks entry i as 2 and adds gives[i] gold, so lingqu4 adds 5000;
            // SaveData stores it and the closing Change shows the new state.
            case "lingqu1":
                UIManager.GameAchievement[0]=2;

                UIManager.AddGold(gives[0]);
                UIManager.UIManagerScript.SaveData();
                break;
            case "lingqu2":
                UIManager.GameAchievement[1] = 2;

                UIManager.AddGold(gives[1]);
                UIManager.UIManagerScript.SaveData();
                break;
            case "lingqu3":
                UIManager.GameAchievement[2] = 2;

                UIManager.AddGold(gives[2]);
                UIManager.UIManagerScript.SaveData();
                break;
            case "lingqu4":
                UIManager.GameAchievement[3] = 2;
                UIManager.AddGold(gives[3]);
                UIManager.UIManagerScript.SaveData();
                break;
            case "lingqu5":
                UIManager.GameAchievement[4] = 2;
                UIManager.AddGold(gives[4]);
                UIManager.UIManagerScript.SaveData();
                break;
            case "lingqu6":
                UIManager.GameAchievement[5] = 2;
                UIManager.AddGold(gives[5]);
                UIManager.UIManagerScript.SaveData();
                break;
            case "lingqu7":
                UIManager.GameAchievement[6] = 2;
                UIManager.AddGold(gives[6]);
                UIManager.UIManagerScript.SaveData();
                break;
            case "lingqu8":
                UIManager.GameAchievement[7] = 2;

                UIManager.AddGold(gives[7]);
                UIManager.UIManagerScript.SaveData();
                break;
        }
        Change();
    }


    /// <summary>
    /// Gold per entry, indexed like GameAchievement.
    /// </summary>
    private int[] gives = {
                            500,
                            2000,
                            500,
                            5000,
                            1000,
                            5000,
                            5000,
                            10000
                          };
}

/// <summary>
/// Serializable, so each page's root object and row tweens can be set in the inspector.
/// </summary>
[System.Serializable]
public class Group 
{
	public GameObject obj;
	public TweenPosition[] itemTP;
}
