/*
 * Hides the renderer for the last two seconds of each stopTime cycle, then shows it again and
 * restarts the cycle.
 */
using UnityEngine;

public class StopLightning : MonoBehaviour
{
	public float stopTime;
	float       t;
	public Renderer thisRender;
	
	// Update is called once per frame
	void Update ()
	{
		t += Time.deltaTime;
		if(t > stopTime) {
			t = 0;
			thisRender.enabled = true;
		} else if(t > stopTime - 2) {
			thisRender.enabled = false;
		}
	}
}
