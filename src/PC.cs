using UnityEngine;
using System.Collections;

/// <summary>
/// One player plane's data: fire level and pattern, the three attributes with their caps and
/// upgrade prices, and the prefabs for the plane, its bomb and its escorts.
/// </summary>
[System.Serializable]
public class PC {
	public int fireType;			//bullet pattern 0..2
	public int fireLevel;			//fire level 0..3
	public int fireAtt;				//attack
	public int dodgeAtt;			//dodge
	public int dodge;				//dodge offset
	public int armorAtt;			//armor
	public int fireAttFull = 10;
	public int dodgeAttFull = 10;
	public int armorAttFull = 10;
	public int buyFire;				//1 while a bought fire upgrade lasts
	public int buyPreFire = -1;		//fire level before the purchase, -1 none
	public int fullDiamond;			//price to fill an attribute at once
	public int[] Damonds;			//diamond price of each step
	public int[] attUpCoins;		//coin price of each step
	public Transform PCPrefab;		//plane
	public GameObject PCSkillPrefab;	//bomb
	public Transform Wingman;		//escort
	public Material winmanMat;		//escort material (_Amount)
}
