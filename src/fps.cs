/*
 * Shows frame timing on label a: frames are counted each Update and, once more than updateInterval
 * seconds of real time pass, the label gets ms per frame and FPS, so 60 frames over 1.0 s show
 * 16.7ms 60.00FPS.
 */
using UnityEngine;

public class fps : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		this.frames++;
		float realtimeSinceStartup = Time.realtimeSinceStartup;
		if (realtimeSinceStartup > this.lastInterval + this.updateInterval)
		{
			float framesPerSecond = this.frames / (realtimeSinceStartup - this.lastInterval);
			float msPerFrame = 1000f / Mathf.Max(framesPerSecond, 1E-05f);
			this.a.text = msPerFrame.ToString("f1") + "ms " + framesPerSecond.ToString("f2") + "FPS";
			this.frames = 0f;
			this.lastInterval = realtimeSinceStartup;
		}
	}

	public UILabel a;

	private float lastInterval;

	private float frames;

	private float updateInterval = 1f;
}
