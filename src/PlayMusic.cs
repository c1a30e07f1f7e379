using UnityEngine;

/// <summary>
/// Plays the clip once at volume 0.6 when spawned, if one is assigned.
/// </summary>
public class PlayMusic : MonoBehaviour {
	public AudioClip Audio;
	// Use this for initialization
	void Start () {
		if(Audio){
			UIManager.PlaySound(Audio,0.6f);
		}
	}
}
