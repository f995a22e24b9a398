using UnityEngine;

public class ckeckboss : MonoBehaviour
{
	public MapGeniretiom speeds;
	public SpriteRenderer boss;
	// Use this for initialization
	void Start ()
	{
		boss.enabled = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Translate (Vector3.left * speeds.speed * Time.deltaTime);
		// Removed once it drops below y = -1.8 or reaches the "checkdestroy" trigger.
		if (transform.position.y < -1.8f) {
			Destroy (gameObject);
		}
	}

	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.tag == "checkdestroy") {
			Destroy (gameObject);}
	}
}
