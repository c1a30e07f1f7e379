/*
 * Bridges purchases, statistics and SIM queries to the current Android activity through JNI. A
 * paycode is looked up in parallel arrays, and its index gives both the price value and the
 * product code name. The first call to any bridge method fetches the activity; on other platforms
 * every method does nothing. The object and method names passed as arguments match handler methods
 * in MMSDK such as paycode, SimType and DuiHuanCode.
 */
using UnityEngine;

public class MM : MonoBehaviour {
    private static AndroidJavaClass unityClass;
    private static AndroidJavaObject currActivity;
    private static bool init;

    /// <summary>
    /// Set by MMSDK.SimType; the values "1" and "2" select the MMPayCodeRmbCmcc price table.
    /// </summary>
    public static string SimType = "-1";
    public static string[] chargeCodeName = { "6jiesuo", "29diamond", "4diamond", "10diamond", "20diamond", "0.1diamond", "1diamond", "266diamond", "366diamond", "166diamond" };
    private static string[] MMPayCode = { "YOUR_PAYCODE_01", "YOUR_PAYCODE_06", "YOUR_PAYCODE_03", "YOUR_PAYCODE_04", "YOUR_PAYCODE_05", "YOUR_PAYCODE_02", "YOUR_PAYCODE_09", "YOUR_PAYCODE_10", "YOUR_PAYCODE_08", "YOUR_PAYCODE_07" };
    private static int[] MMPayCodeRmb = { 600, 2900, 400, 1000, 2000, 10, 100, 2000, 2900, 1500 };
    private static int[] MMPayCodeRmbCmcc = { 600, 2900, 400, 1000, 2000, 10, 100, 2000, 2900, 1500 };
    private static string appid = "YOUR_APP_ID";

    /// <summary>
    /// Built from chargeCodeName in the same order, so index i of MMPayCode maps to
    /// chargeCodeName[i].
    /// </summary>
    private static string[] MMPayCodeType = { chargeCodeName[0], chargeCodeName[1], chargeCodeName[2], chargeCodeName[3], chargeCodeName[4], chargeCodeName[5], chargeCodeName[6], chargeCodeName[7], chargeCodeName[8], chargeCodeName[9] };

    private static void Init() {
        if (Application.platform == RuntimePlatform.Android) {
            unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            currActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }

    public static void Buy(string ID) {
        if (Application.platform == RuntimePlatform.Android) {
            // init is set before Init runs, so the activity lookup happens only once.
            if (!init) {
                init = true;
                Init();
            }
            print(getMMProductRmb(ID) + "==" + getMMProductCodeName(ID));
            // Price and code name are both looked up from the paycode; an unknown paycode sends 0
            // and an empty name.
            currActivity.Call<int>("showPaySDK", "UIManager", "paycode", string.Empty, getMMProductRmb(ID), getMMProductCodeName(ID));
            // The count "1" is sent when a purchase starts, while MMSDK.paycode reports "2" for
            // the same product on success.
            statistics(getMMProductCodeName(ID), getMMProductCodeName(ID), "1");
        }
    }

    public static void statistics(string model, string Action, string Num) {
        if (Application.platform == RuntimePlatform.Android) {
            if (!init) {
                init = true;
                Init();
            }
            currActivity.Call<int>("StaticBaiDu", "UIManager", "paycode", model, Action, Num);
        }
    }

    public static void setSimType() {
        if (Application.platform == RuntimePlatform.Android) {
            if (!init) {
                init = true;
                Init();
            }
            currActivity.Call<int>("setSimType", "UIManager", "SimType");
        }
    }

    public static void setSendCode() {
        if (Application.platform == RuntimePlatform.Android) {
            if (!init) {
                init = true;
                Init();
            }
            currActivity.Call<int>("getSendCode", "UIManager", "DuiHuanCode");
        }
    }
    public static void showDuiHuan()
    {
        if (Application.platform == RuntimePlatform.Android) {
            if (!init) {
                init = true;
                Init();
            }
            currActivity.Call<int>("ShowDuiHuan", "MainMenu", "DuiHuanResult");
        }
    }


    public static int getMMProductRmb(string codeType) {
        for (int i = 0; i < MMPayCode.Length; i++) {
            if (MMPayCode[i].Equals(codeType)) {
                // Both price tables hold equal values, so index 1 yields 2900 whichever table is
                // chosen.
                if (SimType.Equals("1") || SimType.Equals("2")) {
                    return MMPayCodeRmbCmcc[i];
                }
                return MMPayCodeRmb[i];
            }
        
        }
        // A paycode that is not in the table gives a price of 0.
        return 0;
    }

    public static string getMMProductCodeName(string codeType) {

        for (int i = 0; i < MMPayCode.Length; i++) {
            if (MMPayCode[i].Equals(codeType)) {
                return MMPayCodeType[i];
            }
        }
        return string.Empty;
    }

}
