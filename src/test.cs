using UnityEngine;

/// <summary>
/// Scratch component that only logs which object it sits on.
/// </summary>
public class test : MonoBehaviour {

    // Use this for initialization
    void Start () {

        // Logs the name of the object this component is attached to.
        Debug.Log(gameObject.name);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnClick()
    {

    } 
}
