using UnityEngine;

public class speeditem : MonoBehaviour
{
    public float speed = 6;

    // Update is called once per frame
    void Update()
    {
        // Moves left at 6 units per second by default.
        transform.Translate(Vector3.left * speed * Time.deltaTime);
    }
}
