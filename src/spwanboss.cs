/*
 * Spawns the boss prefab here repeatedly. Awake reads the level before Start runs; spawning begins
 * after 10 to 11 seconds and repeats every 1 to 3 seconds up to level 5, or every 1 to 1.5 seconds
 * above it.
 */
using UnityEngine;

public class spwanboss : MonoBehaviour {

    public GameObject boss;
    public float begin;
    public float delay;
    private int idLevel;
    // Use this for initialization
    void Start()
    {
        begin = Random.Range(10.0f, 11.0f);
        if(idLevel <= 5)
        {
            delay = Random.Range(1.0f, 3.0f);
        }
        if(idLevel > 5)
        {
            delay = Random.Range(1.0f, 1.5f);
        }
        InvokeRepeating("Spwanboss", begin, delay);
    }
    void Spwanboss()
    {
        Instantiate(boss, transform.position, Quaternion.identity);

    }

    private void Awake()
    {
        idLevel = PlayerPrefs.GetInt(FileManager.KEY_CURRENT_LEVEL, 1);
    }
}
