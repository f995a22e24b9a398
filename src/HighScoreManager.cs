/*
 * Shows a ten-row high-score table. Every frame it reads PlayerPrefs keys "name1" to "name10" and
 * "score1" to "score10" and writes them into the matching Text fields. This component only reads
 * those keys, so the table shows whatever was stored elsewhere. Because the keys are read again
 * each frame, any change shows at once while the object is active.
 */
using UnityEngine.UI;
using UnityEngine;

public class HighScoreManager : MonoBehaviour
{

	public GameObject _Score;

	/// <summary>
	/// Slot N shows key "scoreN", so highScore1 shows "score1", the top entry.
	/// </summary>
	public Text highScore1;
	public Text highScore2;
	public Text highScore3;
	public Text highScore4;
	public Text highScore5;
	public Text highScore6;
	public Text highScore7;
	public Text highScore8;
	public Text highScore9;
	public Text highScore10;
	/// <summary>
	/// Slot N shows key "nameN", lined up with the score in the same row.
	/// </summary>
	public Text _Name1;
	public Text _Name2;
	public Text _Name3;
	public Text _Name4;
	public Text _Name5;
	public Text _Name6;
	public Text _Name7;
	public Text _Name8;
	public Text _Name9;
	public Text _Name10;


	/// <summary>
	/// These copies are refilled on each Update and are used only inside it.
	/// </summary>
	int high1, high2, high3, high4, high5, high6, high7, high8, high9, high10;
	string name1, name2, name3, name4, name5, name6, name7, name8, name9, name10;

	// Update is called once per frame
	void Update ()
	{
		//name
		name1 = PlayerPrefs.GetString ("name1");
		// GetString with no default returns an empty string for a missing key, so that row's name
		// is blank.
		name2 = PlayerPrefs.GetString ("name2");
		name3 = PlayerPrefs.GetString ("name3");
		name4 = PlayerPrefs.GetString ("name4");
		name5 = PlayerPrefs.GetString ("name5");
		name6 = PlayerPrefs.GetString ("name6");
		name7 = PlayerPrefs.GetString ("name7");
		name8 = PlayerPrefs.GetString ("name8");
		name9 = PlayerPrefs.GetString ("name9");
		name10 = PlayerPrefs.GetString ("name10");

		//score
		// A score slot that was never written reads as 0 and is displayed as 0.
		high1 = PlayerPrefs.GetInt ("score1");
		high2 = PlayerPrefs.GetInt ("score2");
		high3 = PlayerPrefs.GetInt ("score3");
		high4 = PlayerPrefs.GetInt ("score4");
		high5 = PlayerPrefs.GetInt ("score5");
		high6 = PlayerPrefs.GetInt ("score6");
		high7 = PlayerPrefs.GetInt ("score7");
		high8 = PlayerPrefs.GetInt ("score8");
		high9 = PlayerPrefs.GetInt ("score9");
		high10 = PlayerPrefs.GetInt ("score10");

		
		// Joining with an empty string turns the int into text, so a stored 250 shows as "250".
		highScore1.text = "" + high1;	
		highScore2.text = "" + high2;	
		highScore3.text = "" + high3;	
		highScore4.text = "" + high4;	
		highScore5.text = "" + high5;	
		highScore6.text = "" + high6;	
		highScore7.text = "" + high7;	
		highScore8.text = "" + high8;	
		highScore9.text = "" + high9;	
		highScore10.text = "" + high10;	

		_Name1.text = "" + name1;	
		_Name2.text = "" + name2;	
		_Name3.text = "" + name3;	
		_Name4.text = "" + name4;	
		_Name5.text = "" + name5;	
		_Name6.text = "" + name6;	
		_Name7.text = "" + name7;	
		_Name8.text = "" + name8;	
		_Name9.text = "" + name9;	
		_Name10.text = "" + name10;	


	}



}
