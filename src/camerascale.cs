using UnityEngine;

public class camerascale : MonoBehaviour
{
	private float width;
	private float height;
	// Use this for initialization
	public camerascale ()
	{
		// Fixes the aspect at 1280 / 800 = 1.6 regardless of the screen's shape.
		width = 1280;
		height = 800;
	}
	void Start ()
	{
		Camera.main.aspect = width / height;
	}
}
