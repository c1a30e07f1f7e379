// Replacement for NGUI's IgnoreTimeScale: called members only (real-time delta that runs at timeScale 0).
using UnityEngine;

public class IgnoreTimeScale : MonoBehaviour
{
	float mRt = 0f;
	float mTimeStart = 0f;
	float mTimeDelta = 0f;
	float mActual = 0f;
	bool mTimeStarted = false;

	/// <summary>
	/// Real time in seconds at the last UpdateRealTimeDelta.
	/// </summary>

	public float realTime { get { return mRt; } }

	/// <summary>
	/// Real seconds between the last two UpdateRealTimeDelta calls, at most 1.
	/// </summary>

	protected virtual void OnEnable ()
	{
		mTimeStarted = true;
		mTimeDelta = 0f;
		mTimeStart = Time.realtimeSinceStartup;
	}

	/// <summary>
	/// Measures the real time passed since the last call (rounded to milliseconds) and returns it.
	/// </summary>

	protected float UpdateRealTimeDelta ()
	{
		mRt = Time.realtimeSinceStartup;

		if (mTimeStarted)
		{
			float delta = mRt - mTimeStart;
			mActual += Mathf.Max(0f, delta);
			mTimeDelta = 0.001f * Mathf.Round(mActual * 1000f);
			mActual -= mTimeDelta;
			if (mTimeDelta > 1f) mTimeDelta = 1f;
			mTimeStart = mRt;
		}
		else
		{
			mTimeStarted = true;
			mTimeStart = mRt;
			mTimeDelta = 0f;
		}
		return mTimeDelta;
	}
}
