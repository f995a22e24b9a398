/*
 * Pause menu. clickPause stops time and shows restart, resume, menu and panel while hiding the
 * pause button, and clickResume undoes this. Menu and restart reload scenes and set the time scale
 * back to 1.
 */
using UnityEngine.UI;
using UnityEngine;

public class PauseControls : MonoBehaviour
{

	public GameObject pause;
	public GameObject reStart;
	public GameObject reSume;
	public GameObject menu;
	public GameObject panel;
	/// <summary>
	/// True while paused. clickPause acts only when it is false and clickResume only when it is
	/// true, so repeated clicks do nothing.
	/// </summary>
	public bool isKtra;
	public SoundControl mScriptChangeSound4;
	public void clickPause ()
	{
		if (!isKtra) {
			isKtra = true;
			reStart.SetActive (true);
			reSume.SetActive (true);
			menu.SetActive (true);
			panel.SetActive (true);
			pause.SetActive (false);
			Time.timeScale = 0;
			mScriptChangeSound4.PlayAudio();

		}
	}


	public void clickMenu() {
		mScriptChangeSound4.PlayAudio();
		Application.LoadLevel ("map");
		Time.timeScale = 1;
	}

	public void clickResume() {
		if (isKtra) {
			isKtra = false;
			reStart.SetActive (false);
			reSume.SetActive (false);
			menu.SetActive (false);
			panel.SetActive (false);
			pause.SetActive (true);
			Time.timeScale = 1;
			mScriptChangeSound4.PlayAudio();
		}
	
	}
	public void clickReStart(){
		mScriptChangeSound4.PlayAudio();
		// Time.timeScale is global and carries across scene loads, so without this line the
		// reloaded level would start frozen.
		Application.LoadLevel (Application.loadedLevel);
		Time.timeScale = 1;
	}

}
