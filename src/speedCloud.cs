using UnityEngine;

public class speedCloud : MonoBehaviour {
    public float speed = 2;
	
	// Update is called once per frame
	void Update () {
        transform.Translate(Vector3.right * speed * Time.deltaTime);
        // Clouds are removed once past x = 13, the limit of their rightward drift.
        if (transform.position.x > 13)
        {
            Destroy(gameObject);
            
        }
	}
}
