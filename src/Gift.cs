/*
 * Shows a timed gold gift. While UIManager.giftTime is above zero a countdown panel is shown,
 * otherwise the claim panel. Update formats the remaining seconds every frame and re-checks the
 * panels when the time reaches exactly zero. GetCoins pays the current amount, sets the next wait
 * and refreshes the panels.
 */
using UnityEngine;

public class Gift : MonoBehaviour {
	
	
	public GameObject wait;
	public GameObject get;
	public UILabel timeLabel;
	private int h;
	private int m;
	private int s;
	private string hl;
	private string ml;
	private string sl;
	private int coins;
	private int nextCoins;
	
	
	
	// Use this for initialization
	void Start () {
		Init();
	}
	
	void Init(){
		// Zero and negative times both count as ready to claim.
		if(UIManager.giftTime <= 0){
			NGUITools.SetActive(wait,false);
			NGUITools.SetActive(get,true);
		}
		else{
			NGUITools.SetActive(wait,true);
			NGUITools.SetActive(get,false);
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if(UIManager.giftTime == 0){
			Init();
		}
		// The seconds are split into h:m:s; 3725 gives 1, 2 and 5, shown as 01:02:05. Hours of 100
		// or more simply show more digits.
		h = UIManager.giftTime/3600;
		m = UIManager.giftTime/60%60;
		s = UIManager.giftTime%60;
		
		if(h < 10){
			hl = "0"+h;
		}
		else{
			hl = h.ToString();
		}
		if(m < 10){
			ml = "0"+m;
		}
		else{
			ml =  m.ToString();
		}
		if(s < 10){
			sl = "0"+s;
		}
		else{
			sl = s.ToString();
		}
		timeLabel.text =  hl + ":" + ml + ":" + sl;
	}
	
	private void GetCoins(){
		// The first three claims pay the fixed table entries in order; nextCoins holds the amount of
		// the following claim.
		if(UIManager.getGiftIndex < 3){
			UIManager.giftTime = UIManager.getGiftTime[UIManager.getGiftIndex];
			coins = UIManager.getGiftCoins[UIManager.getGiftIndex];
			
			UIManager.AddGold(coins);
			UIManager.getGiftIndex++;
			
			// After the third fixed claim, the next payout is the sum of all three table entries,
			// which is what the else branch pays.
			if(UIManager.getGiftIndex == 3){
				nextCoins = UIManager.getGiftCoins[0] + UIManager.getGiftCoins[1] + UIManager.getGiftCoins[2];
			}
			else{
				nextCoins = UIManager.getGiftCoins[UIManager.getGiftIndex];
			}
			
		}
		else{
			// Once past the fixed three, each claim waits and pays the sum of the last three
			// entries, then shifts that sum into the table. For example, coins [10,20,30] pay 60
			// and become [20,30,60], so the next claim pays 110.
			UIManager.giftTime = UIManager.getGiftTime[0] + UIManager.getGiftTime[1] + UIManager.getGiftTime[2];
			UIManager.getGiftTime[0] = UIManager.getGiftTime[1];	
			UIManager.getGiftTime[1] = UIManager.getGiftTime[2];
			UIManager.getGiftTime[2] = UIManager.giftTime;
			
			coins = UIManager.getGiftCoins[0] + UIManager.getGiftCoins[1] + UIManager.getGiftCoins[2];
			
			UIManager.AddGold(coins);
			
			UIManager.getGiftCoins[0] = UIManager.getGiftCoins[1];	
			UIManager.getGiftCoins[1] = UIManager.getGiftCoins[2];
			UIManager.getGiftCoins[2] = coins;
			nextCoins = UIManager.getGiftCoins[0] + UIManager.getGiftCoins[1] + UIManager.getGiftCoins[2];
		}
		
		Init();
	}
}
