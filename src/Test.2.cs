/*
 * Debug overlay for the first touch on Android: Update counts Began and Ended phases, hides
 * Texture0 while a touch is down and tracks movement, OnGUI prints these values, and OnPress and
 * OnClick log this object's name.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
    bool isBegan;
    GameObject texture0;
    int beganCount, endedCount;
    string phaseText = string.Empty;
    Vector3 currentPosition = Vector3.zero;
    Vector3 deltaPosition = Vector3.zero;
	void Start()
    {
        // GameObject.Find skips inactive objects, so Texture0 must be active at start for Update
        // to toggle it.
        texture0 = GameObject.Find("Texture0");
	}
	 

	void Update()
    {
        if (Application.platform == RuntimePlatform.Android && Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                beganCount++;
                isBegan = true;
                texture0.SetActive(false);
                phaseText = "Began";
                currentPosition = Input.GetTouch(0).position;
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                phaseText = "Moved";
                // Movement since the previous Began or Moved frame; from (100,200) to (110,195)
                // gives (10,-5,0).
                deltaPosition = Input.GetTouch(0).position - (Vector2)currentPosition;
                currentPosition = Input.GetTouch(0).position;
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Stationary)
            {
                // Resetting here keeps the overlay from showing the last movement while the finger
                // holds still.
                deltaPosition = Vector3.zero;
            }
            else if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                endedCount++;
                isBegan = false;
                texture0.SetActive(true);
                phaseText = "Ended";
                deltaPosition = Vector3.zero;
            }
        }
	}

    void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            print(this.name);
        }
        else
        {
            // On release, logs only if the last UI raycast hit a collider whose name matches this
            // object's.
            if (UICamera.lastHit.collider != null && UICamera.lastHit.collider.name == this.name)
            {
                print("KT　：" + this.name);
            }
        }
    }

    void OnClick()
    {
        print("KT : click " + this.name);
    }
    void OnGUI()
    {
        GUILayout.Label(Input.touchCount.ToString());
        GUILayout.Label(deltaPosition.ToString());
        GUILayout.Label("KT : " + phaseText);
        GUILayout.Label("KT : " + isBegan);
        // Canceled touches are not counted, so the two counts can differ.
        GUILayout.Label(beganCount + " == " + endedCount);
        if (Input.touchCount > 0)
        {
            GUILayout.Label(Input.GetTouch(0).phase.ToString());
        }
        
        GUI.Label(new Rect(250, 0, 1000, 1000), phaseText);
    }
}
