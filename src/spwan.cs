/*
 * Sets up the level scenery and places random map chunks. Awake reads the current level from
 * player preferences, with a default of 1, before Start uses it to show one of three backgrounds
 * and a set of tree objects. Spwan moves the spawner to x = 27 and instantiates a random map
 * prefab there.
 */
using UnityEngine;

public class spwan : MonoBehaviour
{
    public GameObject[] maps;
    public GameObject[] coin;
    public GameObject bg1;
    public GameObject bg2;
    public GameObject bg3;
    public int checkcoin;
    public int checkmaps;
    private int idLevel;

    public GameObject[] _tree;
   
    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < _tree.Length; i++)
        {

            _tree[i].SetActive(false);
            // The three themes repeat every three levels: 1, 4, 7 and 10 show bg1 with trees 0 to
            // 14; 2, 5, 8 and 11 show bg2 with trees 16 to 20; 3, 6, 9 and 12 show bg3 with trees
            // 0 to 14. Any other level leaves every tree hidden.
            if (idLevel == 1  || idLevel == 4 || idLevel == 7 || idLevel == 10)
            {
                bg1.SetActive(true);
                bg2.SetActive(false);
                bg3.SetActive(false);

                for (int x = 0; x < 15; x++)
                {
                    _tree[x].SetActive(true);
                }

            }
            if (idLevel == 2 || idLevel == 5 || idLevel == 8 || idLevel == 11)
            {
                bg1.SetActive(false);
                bg2.SetActive(true);
                bg3.SetActive(false);

                for (int y = 16; y < 21; y++)
                {
                    _tree[y].SetActive(true);
                }
            }
            if (idLevel == 3 || idLevel == 6 || idLevel == 9 || idLevel == 12)
            {
                bg1.SetActive(false);
                bg2.SetActive(false);
                bg3.SetActive(true);

                for (int z = 0; z < 15; z++)
                {
                    _tree[z].SetActive(true);
                }
            }
        }
    }



    private void Awake()
    {
        idLevel = PlayerPrefs.GetInt(FileManager.KEY_CURRENT_LEVEL, 1);
    }

    public void Spwan()
    {

        // Integer Random.Range excludes its upper bound, so each index falls within its array.
        checkmaps = Random.Range(0, maps.Length);
        checkcoin = Random.Range(0, coin.Length);
        // A coin prefab is added only when map index 0 is chosen.
        if (checkmaps == 0)
        {
            transform.position = new Vector3(27, transform.position.y, transform.position.z);
            Instantiate(coin[checkcoin], transform.position, transform.rotation);
        }
        if (checkmaps == 1)
        {
            transform.position = new Vector3(27, transform.position.y, transform.position.z);

        }
        if (checkmaps == 2)
        {
            transform.position = new Vector3(27, transform.position.y, transform.position.z);
        }

        Instantiate(maps[checkmaps], transform.position, transform.rotation);
    }
}
