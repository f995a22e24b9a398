/*
 * Destroys any "boss"-tagged object it touches, leaving an effect that removes itself after 0.4
 * seconds. This object is not destroyed.
 */
using UnityEngine;

public class killgiap : MonoBehaviour
{
	public GameObject effno;

	void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.tag == "boss") {
			GameObject Hieuungno=Instantiate (effno,coll.transform.position,Quaternion.identity);
			Destroy (Hieuungno,0.4f);
			Destroy (coll.gameObject);	
			}
	
	}
}
