/*
 * Start-menu settings. Toggles the sound and music flags in PlayerPrefs, where 1 means on and a
 * missing key counts as on, and swaps each button's sprite to match. Start calls Setup1 and Setup2
 * so the sprites show the stored flags. It also opens and closes the settings and high-score
 * panels and loads the map scene.
 */
using UnityEngine.UI;
using UnityEngine;

public class SettingManager : MonoBehaviour
{
	public GameObject _hightScore;
	public Sprite soundOnSprite;
	public Sprite soundOffSprite;
	public Sprite musicOnSprite;
	public Sprite musicOffSprite;

	public Button soundButton;
	public Button musicButton;
	public GameObject menuSetting;

	public musicControl mScriptChangeMusic;
	public SoundControl mScriptChangeSound;
	void Start ()
	{
		
		Setup1 ();
		Setup2 ();

	}
	void Update ()
	{

	}

	public void SoundClick ()
	{
		// The click plays before the flag changes. Turning sound off still makes this click, but
		// turning it back on is silent.
		mScriptChangeSound.PlayAudio();

		int soundState = PlayerPrefs.GetInt (contains.KEY_SOUND, 1);
		//sound dang on
		if (soundState == 1) {
			PlayerPrefs.SetInt (contains.KEY_SOUND, 0);
			PlayerPrefs.Save ();
			soundButton.GetComponent<Image> ().sprite = soundOffSprite;
		}// sound dang off
		else {
			PlayerPrefs.SetInt (contains.KEY_SOUND, 1);
			PlayerPrefs.Save ();
			soundButton.GetComponent<Image> ().sprite = soundOnSprite;
		}
	}
	public void MusicClick ()
	{

		// Any value other than 1 counts as off, so the next click sets it to 1.
		int musicState = PlayerPrefs.GetInt (contains.KEY_MUSIC, 1);
		if (musicState == 1) {//on
			PlayerPrefs.SetInt (contains.KEY_MUSIC, 0);
			PlayerPrefs.Save ();
			musicButton.GetComponent<Image> ().sprite = musicOffSprite;
			// Music changes at once instead of waiting for a scene reload. The PlayAudio call
			// below reads the 1 just saved, so it plays.
			mScriptChangeMusic.StopAudio();
		} else {//off
			PlayerPrefs.SetInt (contains.KEY_MUSIC, 1);
			PlayerPrefs.Save ();
			musicButton.GetComponent<Image> ().sprite = musicOnSprite;
			mScriptChangeMusic.PlayAudio();
		}
	}



	private void Setup1 ()
	{
		// Only a stored 1 shows the on sprite. This matches SoundClick, which treats any other
		// value as off.
		int SoundState = PlayerPrefs.GetInt (contains.KEY_SOUND, 1);
		if (SoundState == 1) {
			soundButton.GetComponent<Image> ().sprite = soundOnSprite;
		} else {
			soundButton.GetComponent<Image> ().sprite = soundOffSprite;
		}
		
	}
	public void Setup2 ()
	{
		int musicState = PlayerPrefs.GetInt (contains.KEY_MUSIC, 1);
		if (musicState == 1) {
			musicButton.GetComponent<Image> ().sprite = musicOnSprite;
		} else {
			musicButton.GetComponent<Image> ().sprite = musicOffSprite;
		}

	}

	public void OkClick ()
	{
		mScriptChangeSound.PlayAudio();
		menuSetting.SetActive (false);
	}
	public void ShowGamwSetting ()
	{
		menuSetting.SetActive (true);
		mScriptChangeSound.PlayAudio();
	}

	public void highScore ()
	{
		mScriptChangeSound.PlayAudio();
		// The high-score panel's HighScoreManager rereads PlayerPrefs every frame, so it shows
		// current values once active.
		_hightScore.SetActive(true);
	
	}
	public void exitHighScore ()
	{
		mScriptChangeSound.PlayAudio();
		_hightScore.SetActive(false);

	}
	public void clickPlay() {
		mScriptChangeSound.PlayAudio();
		Application.LoadLevel ("map");
	}
}
