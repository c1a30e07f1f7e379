/*
 * Runs the purchase popup. Start reads the shared UIManager.BillingState, and for state 3 also
 * packageStates, to choose which panel and background to show. ButtonMessage turns a button name
 * into a purchase request through MMSDK.Buy with an item number chosen by BillingState, or closes
 * the popup and restores the menu state. Update sends Escape to the same "back" path. OnDestroy
 * resets BillingState to 0, so a caller must set BillingState before this object's Start runs.
 */
using UnityEngine;
public class Billing : MonoBehaviour
{
    public UILabel titleText;
    public GameObject[] label;
    public GameObject BG;
    public GameObject BG2;
    public GameObject BG3;
    public GameObject state1;
    public GameObject state2;
    /// <summary>
    /// Holds the last accepted button name. It is written here and read only by the switch in
    /// ButtonMessage.
    /// </summary>
    private string curButton = "init";
    private void Start()
    {
        // The popup's local z is -600; the "back" path moves the Shop to -50.
        transform.localPosition = new Vector3(0, 0, -600);
        // State 1 shows only the state2 panel. States 0 and 2 share state1 with BG. State 3 picks
        // BG2 or BG3 from packageStates. Any other value leaves the children as they are in the
        // prefab.
        if (UIManager.BillingState == 1)
        {
            state2.SetActive(true);
            state1.SetActive(false);
        }
        else if (UIManager.BillingState == 0 || UIManager.BillingState == 2)
        {
            state1.SetActive(true);
            state2.SetActive(false);
            BG.SetActive(true);
            BG2.SetActive(false);
            BG3.SetActive(false);
        }
        else if (UIManager.BillingState == 3)
        {
            // When packageStates is neither 0 nor 1, nothing is toggled.
            if (UIManager.packageStates == 0)
            {
                state1.SetActive(true);
                state2.SetActive(false);
                BG.SetActive(false);
                BG2.SetActive(true);
                BG3.SetActive(false);
            }
            else if (UIManager.packageStates == 1)
            {
                state1.SetActive(true);
                state2.SetActive(false);
                BG.SetActive(false);
                BG2.SetActive(false);
                BG3.SetActive(true);
            }
        }
    }
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ButtonMessage("back");
        }
    }
    private void ButtonMessage(string name)
    {
        // While the shared isClickButton lock is set (GameFail sets it during its tweens), every
        // press is dropped.
        if (UIManager.isClickButton)
        {
            return;
        }
        curButton = name;
        switch (curButton)
        {
            case "back":
                // Only a previous state of SelectPlane, Billing or SelectLevels, with the player
                // outside deathWait, restores preUIState and reshows the Shop. That path relies on
                // Shop(Clone) existing at the given path. Every other case falls back to GameFail.
                if (UIManager.UIManagerScript.preUIState == UIManager.UISTATE.SelectPlane || UIManager.UIManagerScript.preUIState == UIManager.UISTATE.Billing || UIManager.UIManagerScript.preUIState == UIManager.UISTATE.SelectLevels)
                {
                    if (PCManager.PCManagerScript.pcState != PCManager.PCSTATE.deathWait)
                    {
                        UIManager.UIManagerScript.uiState = UIManager.UIManagerScript.preUIState;
                        UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameShop);
                        GameObject go = GameObject.Find("/UIManager/UI Root (2D)/Camera/UIParent/Shop(Clone)");
                        go.transform.localPosition = new Vector3(0, 0, -50);
                        UIManager.UIFocus1 = string.Empty;
                        Destroy(gameObject);
                    }
                    else
                    {
                        // If the player died while the shop was open, uiState goes to GameFail
                        // instead of preUIState.
                        UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameShop);
                        UIManager.UIManagerScript.uiState = UIManager.UISTATE.GameFail;
                        Destroy(gameObject);
                    }
                }
                else
                {
                    UIManager.UIManagerScript.UpdateMenu(UIManager.UISTATE.GameShop);
                    UIManager.UIManagerScript.uiState = UIManager.UISTATE.GameFail;
                    Destroy(gameObject);
                }
                break;
            // "back1" closes without touching uiState; OnDestroy still resets BillingState.
            case "back1":
                Destroy(gameObject);
                break;
            // Unity defers Destroy until the end of the frame. So gameObject is still valid when
            // passed to MMSDK.Buy, and BillingState keeps its value for each check below. Item
            // numbers: 9 for states 0 and 2, 0 for state 1, and 7 or 8 for state 3.
            case "Buy":
                if (UIManager.BillingState == 0)
                {

                    GameObject plane1 = GameObject.Find("SelectPlane_new(Clone)");
                    // ShowPlane is sent only when the SelectPlane screen exists and no
                    // AddAttPanel/Return1/Return1 object is found. DontRequireReceiver keeps a
                    // missing handler silent.
                    if (plane1 && GameObject.Find("AddAttPanel/Return1/Return1") == null)
                    {
                        plane1.SendMessage("ShowPlane", SendMessageOptions.DontRequireReceiver);
                    }

                    Destroy(gameObject);

                    MMSDK.Buy(9, gameObject);
                }

                if (UIManager.BillingState == 1)
                {
                    Destroy(gameObject);
                    MMSDK.Buy(0, gameObject);
                }

                if (UIManager.BillingState == 2)
                {
                    // State 2 is the one GameFail sets when a revive lacks diamonds. It skips
                    // ShowPlane when the focus is UpAtt, when the previous state was GameFail, or
                    // when the player is in deathWait.
                    if (UIManager.UIFocus != "UpAtt")
                    {
                        if (UIManager.UIManagerScript.preUIState != UIManager.UISTATE.GameFail && PCManager.PCManagerScript.pcState != PCManager.PCSTATE.deathWait)
                        {
                            GameObject plane = GameObject.Find("SelectPlane_new(Clone)");
                            if (plane && GameObject.Find("AddAttPanel/Return1/Return1") == null)
                            {
                                plane.SendMessage("ShowPlane", SendMessageOptions.DontRequireReceiver);
                            }

                        }
                    }
                    Destroy(gameObject);
                    MMSDK.Buy(9, gameObject);
                }
                if (UIManager.BillingState == 3)
                {
                    if (UIManager.packageStates == 0)
                    {
                        MMSDK.Buy(7, gameObject);
                        Destroy(gameObject);
                    }
                    else if (UIManager.packageStates == 1)
                    {
                        MMSDK.Buy(8, gameObject);
                        Destroy(gameObject);
                    }
                }
                // This check runs for every BillingState after the per-state ones. It matches
                // Return1/Return1 under any parent.
                if (GameObject.Find("SelectPlane_new(Clone)") != null && GameObject.Find("Return1/Return1") == null)
                {
                    GameObject.Find("SelectPlane_new(Clone)").SendMessage("ShowPlane", SendMessageOptions.DontRequireReceiver);
                }
                // Every Buy press returns uiState to preUIState.
                UIManager.UIManagerScript.uiState = UIManager.UIManagerScript.preUIState;
                break;
        }
    }
    void OnDestroy()
    {
        UIManager.BillingState = 0;
    }
    private void ChangeDiamond()
    {
        // With RequireReceiver, Unity logs an error if nothing on that object handles
        // ChangeDiamond.
        GameObject.Find("SelectPlane_new(Clone)").SendMessage("ChangeDiamond", SendMessageOptions.RequireReceiver);
    }
}
