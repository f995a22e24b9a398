/*
 * When a level's stored entry is flagged complete, the click handler saves that level as the
 * current level in PlayerPrefs. It does not load a scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelClick : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void OnLevelCLick (int level)
	{
		List<LevelComplete> mListLevelComplete = FileManager.GetAllLevelComplete ();
		// level starts at 1, so level 3 reads list index 2. The list needs at least level entries.
		LevelComplete currentLevel = mListLevelComplete [level - 1];
		if (currentLevel.isLevelComplete == true) {
			print ("level click " + level);
			PlayerPrefs.SetInt (FileManager.KEY_CURRENT_LEVEL, level);
			PlayerPrefs.Save ();
		}
	}
}
