using UnityEngine;

public class point : MonoBehaviour {
    public float speed = 5;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Moves right at a fixed speed in world units per second.
        transform.Translate(Vector3.right * speed * Time.deltaTime);
	}
}
