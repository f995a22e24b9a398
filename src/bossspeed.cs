using UnityEngine;

public class bossspeed : MonoBehaviour {
	/// <summary>
	/// Independent of map speed (default 8), so bosses close in faster than the ground.
	/// </summary>
	public float speed=12f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.left * speed * Time.deltaTime);
	
	}
}
