using UnityEngine;

public class camerascale : MonoBehaviour
{
	// Fixes the aspect at 1280 / 800 = 1.6 regardless of the screen's shape.
	private float width = 1280;
	private float height = 800;
	// Use this for initialization
	void Start ()
	{
		Camera.main.aspect = width / height;
	}
}
