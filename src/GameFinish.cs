/*
 * Hides the loading object on start. CapNhatLevel passes the stored current level (default 1) and
 * 10000 to FileManager.UpdateLevel, then loads the map scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameFinish : MonoBehaviour
{
	public GameObject loadding;

	void Start ()
	{
		loadding.SetActive(false);
	}
	void Update ()
	{
	}

	public void CapNhatLevel ()
	{
		int mCurrentLevel = PlayerPrefs.GetInt (FileManager.KEY_CURRENT_LEVEL, 1);
		FileManager.UpdateLevel (mCurrentLevel, 10000);
		Application.LoadLevel ("map");
		// Application.LoadLevel only switches scenes at the end of the frame, so the loading
		// object still shows until then.
		loadding.SetActive(true);
	}
}
