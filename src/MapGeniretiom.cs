/*
 * Scrolls this map piece left at speed units per second. Leaving a "check" trigger asks the spwan
 * component on "spwanmaps" for the next piece. Leaving "checkdestroy" removes this piece.
 */
using UnityEngine;

public class MapGeniretiom : MonoBehaviour {
	private spwan maps;
	/// <summary>
	/// Coinspeed and ckeckboss read this value, so items keep pace with the map.
	/// </summary>
	public float speed=8f;

	// Use this for initialization
	void Start () {
		maps = GameObject.Find("spwanmaps").GetComponent<spwan>();
	}
	
	void Update () {
		transform.Translate(Vector3.left * speed * Time.deltaTime);
	}
	void OnTriggerExit2D ( Collider2D coll){
		if (coll.gameObject.tag == "check") {

			maps.Spwan();
		}
		if (coll.gameObject.tag == "checkdestroy") {
			Destroy (gameObject);}
	}
}
