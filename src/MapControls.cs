using UnityEngine;

public class MapControls : MonoBehaviour
{

	// Update is called once per frame
	void Update ()
	{
		// Resets the time scale every frame, undoing a pause (timeScale 0) carried over from
		// gameplay.
		Time.timeScale = 1;
	}
	public void clickLv1() {
		Application.LoadLevel ("ingame");
	}
}
