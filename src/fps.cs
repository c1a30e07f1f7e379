using UnityEngine;

public class fps : MonoBehaviour
{
	private void Start()
	{
	}

	/// <summary>
	/// Averages over each interval of at least updateInterval seconds; e.g. 60 frames in 1 second
	/// gives 16.7ms and 60.00FPS.
	/// </summary>
	private void Update()
	{
		this.frames++;
		float realtimeSinceStartup = Time.realtimeSinceStartup;
		if (realtimeSinceStartup > this.lastInterval + this.updateInterval)
		{
			float num = this.frames / (realtimeSinceStartup - this.lastInterval);
			// The floor avoids dividing by zero.
			float num2 = 1000f / Mathf.Max(num, 1E-05f);
			this.a.text = num2.ToString("f1") + "ms " + num.ToString("f2") + "FPS";
			this.frames = 0f;
			this.lastInterval = realtimeSinceStartup;
		}
	}

	public UILabel a;

	private float lastInterval;

	private float frames;

	private float updateInterval = 1f;
}
