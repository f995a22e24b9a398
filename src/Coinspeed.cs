/*
 * Each frame moves this object left at the speed set on the linked MapGeniretiom, and destroys it
 * when it enters a "checkdestroy" trigger.
 */
using UnityEngine;

public class Coinspeed : MonoBehaviour {
	public MapGeniretiom speeds;
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.left * speeds.speed * Time.deltaTime);
		}
	void OnTriggerEnter2D(Collider2D coll) {
		if (coll.gameObject.tag == "checkdestroy") {
			Destroy(gameObject);}
			}
	}
