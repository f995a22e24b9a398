/*
 * On start, resets the time scale to 1. Each frame, calls MyAdvertisement.ExitGame once Escape is
 * released.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuControls : MonoBehaviour
{

	public GameObject setting;
	public GameObject score;
	public bool isCheck;
	public SoundControl mScriptChangeSound;
	void Start ()
	{
		Time.timeScale = 1;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			MyAdvertisement.ExitGame();
		}
	}

}
