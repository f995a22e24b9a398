/*
 * Spawns the bos prefab here repeatedly, first after 20 to 21 seconds and then at an interval of
 * 15 to 30 seconds drawn once.
 */
using UnityEngine;

public class spawnboss3 : MonoBehaviour
{

    public GameObject bos;
    private float begin;
    private float delay;

    // Use this for initialization
    void Start()
    {
        begin = Random.Range(20.0f, 21.0f);
        delay = Random.Range(15f, 30.0f);
        InvokeRepeating("spawnBoss", begin, delay);
    }
    public void spawnBoss()
    {
        Instantiate(bos, transform.position, Quaternion.identity);
    }
}
