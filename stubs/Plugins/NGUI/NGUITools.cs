// Replacement for NGUI's NGUITools: called members only (sounds are recorded, not played).
using UnityEngine;

static public class NGUITools
{
	static AudioListener mListener;

	static public AudioSource PlaySound (AudioClip clip) { return PlaySound(clip, 1f, 1f); }

	static public AudioSource PlaySound (AudioClip clip, float volume) { return PlaySound(clip, volume, 1f); }

	/// <summary>
	/// Plays the clip once through the AudioSource on the audio listener's object (the listener
	/// is added to the main camera if there is none). Returns that source, or null.
	/// </summary>

	static public AudioSource PlaySound (AudioClip clip, float volume, float pitch)
	{
		if (clip != null && volume > 0.01f)
		{
			if (mListener == null || !mListener.enabled || !mListener.gameObject.activeInHierarchy)
			{
				mListener = Object.FindObjectOfType(typeof(AudioListener)) as AudioListener;

				if (mListener == null)
				{
					Camera cam = Camera.main;
					if (cam == null) cam = Object.FindObjectOfType(typeof(Camera)) as Camera;
					if (cam != null) mListener = cam.gameObject.AddComponent<AudioListener>();
				}
			}

			if (mListener != null && mListener.enabled && mListener.gameObject.activeInHierarchy)
			{
				AudioSource source = mListener.GetComponent<AudioSource>();
				if (source == null) source = mListener.gameObject.AddComponent<AudioSource>();
				source.pitch = pitch;
				source.PlayOneShot(clip, volume);
				return source;
			}
		}
		return null;
	}

	/// <summary>
	/// Random integer from min to max, both included.
	/// </summary>

	static public int RandomRange (int min, int max)
	{
		if (min == max) return min;
		return Random.Range(min, max + 1);
	}

	/// <summary>
	/// Activates or deactivates the object. On activation, if none of its children is active,
	/// they are activated as well (recursively), as NGUI 2 does for Unity 4.
	/// </summary>

	static public void SetActive (GameObject go, bool state)
	{
		if (go == null) return;
		if (state) Activate(go.transform);
		else go.SetActive(false);
	}

	static void Activate (Transform t)
	{
		t.gameObject.SetActive(true);

		for (int i = 0, imax = t.childCount; i < imax; ++i)
		{
			if (t.GetChild(i).gameObject.activeSelf) return;
		}

		for (int i = 0, imax = t.childCount; i < imax; ++i)
		{
			Activate(t.GetChild(i));
		}
	}
}
