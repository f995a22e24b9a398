using UnityEngine;

public class rorationimg : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Spins 30 degrees per second around the z axis.
        transform.Rotate(new Vector3(0, 0, Time.deltaTime * 30));
    }
}
