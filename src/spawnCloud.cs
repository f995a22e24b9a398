/*
 * Spawns a random cloud prefab at this position repeatedly, first after 1 to 2 seconds and then at
 * a 4 to 5 second interval drawn once.
 */
using UnityEngine;

public class spawnCloud : MonoBehaviour {
    private float begin;
    private float delay;
    public GameObject[] cloud1;
    private int random;

    // Use this for initialization
    void Start () {
        begin = Random.Range(1.0f, 2.0f);
        delay = Random.Range(4.0f, 5.0f);
        InvokeRepeating("SpwanCloud1", begin, delay);
    }
    public void SpwanCloud1()
    {
        random = Random.Range(0, cloud1.Length);
        Instantiate(cloud1[random], transform.position, Quaternion.identity);
    }
}
