/*
 * A projectile moving right at speed units per second. It removes itself once its world x passes
 * 2. On hitting a "boss", it destroys both the boss and itself and spawns a 0.4-second effect.
 */
using UnityEngine;

public class killkiem : MonoBehaviour
{
	public GameObject effno;
	public float speed=15f;
	// Update is called once per frame
	void Update ()
	{
		transform.Translate(Vector3.right * speed * Time.deltaTime);
		if (transform.position.x > 2f) {
			Destroy(gameObject);
		}

	}
	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.tag=="boss") {
			GameObject Hieuungno=Instantiate (effno,coll.transform.position,Quaternion.identity);
			Destroy (Hieuungno,0.4f);
			Destroy (coll.gameObject);	
			Destroy (gameObject);	
		}
	
	}
}
