/*
 * Runs the level-select map. On start it marks each flagged level by hiding the last Image under
 * its button, then enables one button's Animator. Clicking a flagged level saves it as current and
 * loads "ingame" asynchronously while the loading object shows. Back loads "startgame" and shows
 * an ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{

	public GameObject loadingObject;

	private AsyncOperation asynTask;
	public GameObject[] allButton;

	public SoundControl mScriptChangeSound1;
 	void Start ()
	{
		OpenClock  ();
	}
	void OpenClock()
	{
		int index = 0;
		List<LevelComplete> listLevelCompleted = FileManager.GetAllLevelComplete();
		// allButton follows the list's order, so there must be at least as many buttons as saved
		// levels.
		for (int i = 0; i < listLevelCompleted.Count; i++) {
			LevelComplete t = listLevelCompleted [i];
			if (t.isLevelComplete) {
				Image[] imageChild = allButton [i].GetComponentsInChildren<Image> ();
				// GetComponentsInChildren returns Images in hierarchy order, starting with the
				// button's own, so the last one is the final child Image.
				imageChild [imageChild.Length - 1].enabled = false;
				index ++;
			}
		}
		// The pick uses the number of flagged entries, not their positions. With three flagged
		// levels, the Animator on allButton[2] runs.
		Animator a = allButton [index - 1].GetComponent<Button> ().GetComponentInChildren<Animator> ();
		a.enabled = true;
		
	}
	


	IEnumerator  Loading(string nameScense)
	{
		//hien thi man hinh khi moi load scense
		asynTask = Application.LoadLevelAsync (nameScense);
		// Checks once per frame until the scene finishes loading, keeping the loading object
		// visible in the meantime.
		while (asynTask.isDone == false) {
			loadingObject.SetActive (true);
			yield return null;
		}

	}

	public void OnLevelCLick (int level)
	{
		//lay danh sach tu file
		List<LevelComplete> mListLevelComplete = FileManager.GetAllLevelComplete ();
		//lay level dang click
		LevelComplete currentLevel = mListLevelComplete [level - 1];
		if (currentLevel.isLevelComplete) {
			PlayerPrefs.SetInt (FileManager.KEY_CURRENT_LEVEL, level);
			PlayerPrefs.Save ();
			StartCoroutine (Loading ("ingame"));

			// The click sound plays only when a flagged level starts loading. Clicks on other
			// levels stay silent.
			mScriptChangeSound1.PlayAudio();
		} 
	}
		
	public void onClickBack ()
	{
		mScriptChangeSound1.PlayAudio();
		Application.LoadLevel ("startgame");
			//load ads
        MyAdvertisement.ShowFullNormal();
	}

}
