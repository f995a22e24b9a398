/*
 * Plays a sound effect through its AudioSource only while the stored sound flag is 1 (default 1).
 * The source is stopped on Awake.
 */
using UnityEngine;

public class SoundControl : MonoBehaviour
{
	public AudioSource audio;

	void Awake ()
	{
		audio.Stop ();
	}
	public void StopAudio ()
	{
		audio.Stop ();
	}
	public void PlayAudio ()
	{

		int mSoundState = PlayerPrefs.GetInt (contains.KEY_SOUND, 1);
		//sound dang on
		if (mSoundState == 1) {
			audio.Play ();
		}
	}
}
