/*
 * In-game score. It rises by 20 per second of scaled time and shows as an integer. Once it reaches
 * the current level's hightScore, the finish popup opens and time stops.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextManager : MonoBehaviour
{
	//giao dien
	public Text _scoreText;
	public InputField txtName;
	public string txt;
	public float score;
	public GameObject popupGameFinish;
	private int mCurrentLevel;
	private LevelComplete mCurrentLevelPlay;
	public GameObject gameover;
	public SoundControl mScriptChangeSound3;

	void Awake ()
	{
		mCurrentLevel = PlayerPrefs.GetInt (FileManager.KEY_CURRENT_LEVEL, 1);
		// The stored level starts at 1, so the default level 1 reads list index 0.
		mCurrentLevelPlay = FileManager.GetAllLevelComplete () [mCurrentLevel - 1];
			
		print ("Level id= " + mCurrentLevel + ": " + mCurrentLevelPlay.hightScore);
	}

	void Update ()
	{
		// At 20 per second, a hightScore of 1000 is reached after 50 seconds.
		score += Time.deltaTime * 20;
		_scoreText.text = "" + (int)score;
			
		// With timeScale at 0, deltaTime is 0, so the score stops rising while this check stays
		// true every frame.
		if (score >= mCurrentLevelPlay.hightScore) {
			popupGameFinish.SetActive (true);
			Time.timeScale = 0;
		} 
	}

}
