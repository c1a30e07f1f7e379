/*
 * Receives payment and redemption results from the Android side as single strings and applies the
 * rewards. Buy stores the chosen product name in the static type and the calling UI object in
 * buyObj, then starts payment through MM with the paycode at the same index. paycode later reads
 * both fields to pick the grant and refresh that UI. DuiHuanCode grants by code name instead and
 * uses no purchase state. Each grant adds diamonds, gold or skill counts, saves, and refreshes the
 * diamond displays; purchases also report a completed sale.
 */
using UnityEngine;

public class MMSDK : MonoBehaviour {
    /// <summary>
    /// The UI object that started the purchase. Result handlers read its name to decide whether to
    /// send ChangeDiamond, so it must be set before any result arrives.
    /// </summary>
    public static GameObject buyObj;
    /// <summary>
    /// Product display names indexed 0 to 9. Buy stores one in type and paycode compares against
    /// them, so the entries must stay distinct and in step with chargeCodeName.
    /// </summary>
    public static string[]   IDName    = {"解锁关卡","29元钻石(399)","4元钻石(40)", "10元钻石(120)", "20元钻石(266)", "1元钻石(20)", "特惠礼包", "钻266必杀6僚机6", "钻石366必杀9僚机9", "钻166必杀6僚机6"};
    public static string[] chargeCodeName = { "6jiesuo", "29diamond", "4diamond", "10diamond", "20diamond", "0.1diamond", "1diamond", "266diamond", "366diamond", "166diamond" };
    /// <summary>
    /// Static so the result callback sees the product chosen in the static Buy.
    /// </summary>
    private static string type;
    private string duihuanType;

    private void paycode(string code) {
        print("paycode"+code);
        // The result is split on '|'. A purchase counts as successful only when there are at least
        // two fields and the first is "0"; anything else is only logged.
        string[] datas =code.Split('|');
        if (datas.Length>1 && datas[0].Equals("0")) {
            // type holds exactly one IDName entry, so at most one of the following branches runs.
            if (type == IDName[0]) {
                // The first product sets the ActiveLevel2 flag and adds 10000 gold.
                UIManager.ActiveLevel2 = 1;
                UIManager.AddGold(10000);
                UIManager.UIManagerScript.SaveData();
                MM.statistics(chargeCodeName[0], IDName[0], "2");
            }
            if (type == IDName[1]){
                UIManager.AddDiamond (399);
				UIManager.UIManagerScript.SaveData ();
                // This grant notifies both the billing popup and the shop and ignores a missing
                // receiver. The other branches use RequireReceiver, which logs an error if the
                // shop has no ChangeDiamond method.
                if (buyObj.name == "Billing_new2(Clone)" || buyObj.name == "Shop(Clone)")
                {
                    buyObj.SendMessage("ChangeDiamond", SendMessageOptions.DontRequireReceiver);
                }
                UIManager.UIManagerScript.changeDiamondInSelectLevel();
                MM.statistics(chargeCodeName[1], IDName[1], "2");
            }
            if (type == IDName[2]){
                UIManager.AddDiamond (40);
				UIManager.UIManagerScript.SaveData ();
                if (buyObj.name == "Shop(Clone)") {
                    buyObj.SendMessage("ChangeDiamond", SendMessageOptions.RequireReceiver);
                }
                UIManager.UIManagerScript.changeDiamondInSelectLevel();
                MM.statistics(chargeCodeName[2], IDName[2], "2");
            }
            if (type == IDName[3]){
                UIManager.AddDiamond (120);
				UIManager.UIManagerScript.SaveData ();
                if (buyObj.name == "Shop(Clone)") {
                    buyObj.SendMessage("ChangeDiamond", SendMessageOptions.RequireReceiver);
                }
                UIManager.UIManagerScript.changeDiamondInSelectLevel();
                MM.statistics(chargeCodeName[3], IDName[3], "2");
            }
            if (type == IDName[4]){
                UIManager.AddDiamond (266);
				UIManager.UIManagerScript.SaveData ();
                if (buyObj.name == "Shop(Clone)") {
                    buyObj.SendMessage("ChangeDiamond", SendMessageOptions.RequireReceiver);
                }
                UIManager.UIManagerScript.changeDiamondInSelectLevel();
                MM.statistics(chargeCodeName[4], IDName[4], "2");
            }
            if (type == IDName[5])
            {
                UIManager.AddDiamond (20);
                // buyGiftFinished = 1 and change1yuanstate mark the one-time gift as bought; the
                // branch for IDName[6] grants the same.
                UIManager.buyGiftFinished = 1;
				UIManager.UIManagerScript.change1yuanstate();
                UIManager.UIManagerScript.SaveData();
                if (buyObj.name == "Shop(Clone)")
                {
                    buyObj.SendMessage("ChangeDiamond", SendMessageOptions.RequireReceiver);
                }
                UIManager.UIManagerScript.changeDiamondInSelectLevel();
                MM.statistics(chargeCodeName[5], IDName[5], "2");
            }
            if (type == IDName[6])
            {
                UIManager.AddDiamond (20);
                UIManager.buyGiftFinished = 1;
				UIManager.UIManagerScript.change1yuanstate();
                UIManager.UIManagerScript.SaveData();
                if (buyObj.name == "Shop(Clone)")
                {
                    buyObj.SendMessage("ChangeDiamond", SendMessageOptions.RequireReceiver);
                }
                UIManager.UIManagerScript.changeDiamondInSelectLevel();
                MM.statistics(chargeCodeName[6], IDName[6], "2");
            }
            if (type == IDName[7])
            {
                Debug.Log("YW :\u300020 ");
                UIManager.AddDiamond(266);
                // Besides diamonds, skillNum slots 0 and 3 each grow by 6 here, by 9 for IDName[8]
                // and by 6 for IDName[9].
                UIManager.skillNum[0] = UIManager.skillNum[0] + 6;
                UIManager.skillNum[3] = UIManager.skillNum[3] + 6;
                UIManager.UIManagerScript.SaveData();
                if (buyObj.name == "Shop(Clone)")
                {
                    buyObj.SendMessage("ChangeDiamond", SendMessageOptions.RequireReceiver);
                }
                UIManager.UIManagerScript.changeDiamondInSelectLevel();
                MM.statistics(chargeCodeName[7], IDName[7], "2");
            }
            if (type == IDName[8])
            {
                Debug.Log("YW :\u300029 ");
                UIManager.AddDiamond(399);
                UIManager.skillNum[0] = UIManager.skillNum[0] + 9;
                UIManager.skillNum[3] = UIManager.skillNum[3] + 9;
                UIManager.UIManagerScript.SaveData();
                if (buyObj.name == "Shop(Clone)")
                {
                    buyObj.SendMessage("ChangeDiamond", SendMessageOptions.RequireReceiver);
                }
                UIManager.UIManagerScript.changeDiamondInSelectLevel();
                MM.statistics(chargeCodeName[8], IDName[8], "2");
            }
            if (type == IDName[9])
            {
                // Unlike the other diamond grants, this one sends no ChangeDiamond to buyObj.
                UIManager.AddDiamond(166);
                UIManager.skillNum[0] = UIManager.skillNum[0] + 6;
                UIManager.skillNum[3] = UIManager.skillNum[3] + 6;
                UIManager.UIManagerScript.SaveData();
                UIManager.UIManagerScript.changeDiamondInSelectLevel();
                MM.statistics(chargeCodeName[9], IDName[9], "2");
            }
        } else {
            print(code);

        }
    }
    private void DuiHuanCode(string code)
    {
        print(code);
        // Redemption results are also '|' separated. The first field is a chargeCodeName entry
        // that names the grant, and the third field carries the status text checked next.
        string[] datas = code.Split('|');
        if (datas[2].Contains("无效") || datas[2].Contains("失败")){//取消兑换
               return;
        }
        // The grants mirror paycode branch for branch, but are matched by code name instead of
        // type and report no statistics.
        if (datas.Length > 1 ) {
            if (datas[0] == chargeCodeName[0])
            {
                UIManager.ActiveLevel2 = 1;
                UIManager.AddGold(10000);
                UIManager.UIManagerScript.SaveData();
            }
            if (datas[0] == chargeCodeName[1])
            {
                UIManager.AddDiamond(399);
                UIManager.UIManagerScript.SaveData();
                if (buyObj.name == "Billing_new2(Clone)" || buyObj.name == "Shop(Clone)")
                {
                    buyObj.SendMessage("ChangeDiamond", SendMessageOptions.DontRequireReceiver);
                }
                UIManager.UIManagerScript.changeDiamondInSelectLevel();
            }
            if (datas[0] == chargeCodeName[2])
            {
                UIManager.AddDiamond(40);
                UIManager.UIManagerScript.SaveData();
                if (buyObj.name == "Shop(Clone)")
                {
                    buyObj.SendMessage("ChangeDiamond", SendMessageOptions.RequireReceiver);
                }
                UIManager.UIManagerScript.changeDiamondInSelectLevel();
            }
            if (datas[0] == chargeCodeName[3])
            {
                UIManager.AddDiamond(120);
                UIManager.UIManagerScript.SaveData();
                if (buyObj.name == "Shop(Clone)")
                {
                    buyObj.SendMessage("ChangeDiamond", SendMessageOptions.RequireReceiver);
                }
                UIManager.UIManagerScript.changeDiamondInSelectLevel();
            }
            if (datas[0] == chargeCodeName[4])
            {
                UIManager.AddDiamond(266);
                UIManager.UIManagerScript.SaveData();
                if (buyObj.name == "Shop(Clone)")
                {
                    buyObj.SendMessage("ChangeDiamond", SendMessageOptions.RequireReceiver);
                }
                UIManager.UIManagerScript.changeDiamondInSelectLevel();
            }
            if (datas[0] == chargeCodeName[5])
            {
                UIManager.AddDiamond(20);
                UIManager.buyGiftFinished = 1;
                UIManager.UIManagerScript.change1yuanstate();
                UIManager.UIManagerScript.SaveData();
                if (buyObj.name == "Shop(Clone)")
                {
                    buyObj.SendMessage("ChangeDiamond", SendMessageOptions.RequireReceiver);
                }
                UIManager.UIManagerScript.changeDiamondInSelectLevel();
            }
            if (datas[0] == chargeCodeName[6])
            {
                UIManager.AddDiamond(20);
                UIManager.buyGiftFinished = 1;
                UIManager.UIManagerScript.change1yuanstate();
                UIManager.UIManagerScript.SaveData();
                if (buyObj.name == "Shop(Clone)")
                {
                    buyObj.SendMessage("ChangeDiamond", SendMessageOptions.RequireReceiver);
                }
                UIManager.UIManagerScript.changeDiamondInSelectLevel();
            }
            if (datas[0] == chargeCodeName[7])
            {
                Debug.Log("YW :\u300020 ");
                UIManager.AddDiamond(266);
                UIManager.skillNum[0] = UIManager.skillNum[0] + 6;
                UIManager.skillNum[3] = UIManager.skillNum[3] + 6;
                UIManager.UIManagerScript.SaveData();
                if (buyObj.name == "Shop(Clone)")
                {
                    buyObj.SendMessage("ChangeDiamond", SendMessageOptions.RequireReceiver);
                }
                UIManager.UIManagerScript.changeDiamondInSelectLevel();
            }
            if (datas[0] == chargeCodeName[8])
            {
                Debug.Log("YW :\u300029 ");
                UIManager.AddDiamond(399);
                UIManager.skillNum[0] = UIManager.skillNum[0] + 9;
                UIManager.skillNum[3] = UIManager.skillNum[3] + 9;
                UIManager.UIManagerScript.SaveData();
                if (buyObj.name == "Shop(Clone)")
                {
                    buyObj.SendMessage("ChangeDiamond", SendMessageOptions.RequireReceiver);
                }
                UIManager.UIManagerScript.changeDiamondInSelectLevel();
            }
            if (datas[0] == chargeCodeName[9])
            {
                UIManager.AddDiamond(166);
                UIManager.skillNum[0] = UIManager.skillNum[0] + 6;
                UIManager.skillNum[3] = UIManager.skillNum[3] + 6;
                UIManager.UIManagerScript.SaveData();
                UIManager.UIManagerScript.changeDiamondInSelectLevel();
            }
        }
        else
        {
            print(code);
        }
    }
    /// <summary>
    /// Stores the SIM type reported by the activity in MM.SimType, where it selects the price
    /// table; type "3" also sets packageStates to 0.
    /// </summary>
    private void SimType(string simType) {
        MM.SimType = simType;
        if (simType.Equals("3")) {
            UIManager.packageStates = 0;
        }
        print("sim："+simType);
    }

    /// <summary>
    /// Only logs the trade id.
    /// </summary>
    private void tradeID(string id) {
        print(id);

    }

    /// <summary>
    /// id must be 0 to 9. Each id maps to the paycode at the same index of MM's table, so MM
    /// reports chargeCodeName[id] as the code name. For example, id 1 selects IDName[1], and a
    /// later successful result in paycode adds 399 diamonds.
    /// </summary>
    public static void Buy(int id,GameObject obj) {
        type = IDName[id];
        buyObj = obj;
        // Only one branch can match, because type was just set from IDName.
        if (type == IDName[0])
        {
            MM.Buy("YOUR_PAYCODE_01");
        }
        if (type == IDName[1])
        {
            MM.Buy("YOUR_PAYCODE_06");
        }
        if (type == IDName[2]) 
        {
            MM.Buy("YOUR_PAYCODE_03");
        }
        if (type == IDName[3]) 
        {
            MM.Buy("YOUR_PAYCODE_04");
        }
        if (type == IDName[4]) {
            MM.Buy("YOUR_PAYCODE_05");
        }
        if (type == IDName[5])
        {
            MM.Buy("YOUR_PAYCODE_02");
        }
        if (type == IDName[6])
        {
            MM.Buy("YOUR_PAYCODE_09");
        }
        if (type == IDName[7])
        {
            MM.Buy("YOUR_PAYCODE_10");
        }
        if (type == IDName[8])
        {
            MM.Buy("YOUR_PAYCODE_08");
        }
        if (type == IDName[9])
        {
            MM.Buy("YOUR_PAYCODE_07");
        }
    }
}
