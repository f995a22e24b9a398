/*
 * Background music player. On Start it plays or stops its AudioSource based on the stored music
 * flag, where a missing key counts as on. Later calls to PlayAudio play only while the flag is 1.
 */
using UnityEngine;

public class musicControl : MonoBehaviour
{

	public AudioSource audio;
	// Use this for initialization
	void Start ()
	{
		int mCurrentMusicStage = PlayerPrefs.GetInt (contains.KEY_MUSIC, 1);
		// Only 0 stops the music here. Any other stored value plays it.
		if (mCurrentMusicStage == 0) {
			audio.Stop ();
		} else {
			audio.Play ();
		}
	
	}
	public void StopAudio ()
	{
		audio.Stop ();
	}
	public void PlayAudio ()
	{
		int musicState = PlayerPrefs.GetInt (contains.KEY_MUSIC, 1);
		if (musicState == 1) {//on
			audio.Play ();
		}
	}
}
