/*
 * Spawns a random prefab from iteam at this object's position and rotation. The first spawn comes
 * after a random 3 to 4 seconds, then it repeats at one fixed random interval.
 */
using UnityEngine;

public class iteammaincherter : MonoBehaviour
{

	public GameObject[] iteam;
	public int random;
	public float begin;
	public float delay;
	// Use this for initialization
	void Start ()
	{
		begin = Random.Range (3.0f, 4.0f);
		delay = Random.Range (3.0f, 4.0f);
		InvokeRepeating ("SpwanItem", begin, delay);
	}

	void SpwanItem ()
	{
		// The integer Range excludes its maximum, so the index is always between 0 and Length - 1.
		random = Random.Range (0, iteam.Length);
		Instantiate (iteam [random], transform.position, transform.rotation);
	
	
	}
}
