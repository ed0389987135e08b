using UnityEngine;

public class rotate : MonoBehaviour
{
    public float speed;
    // Use this for initialization
    void Start()
    {
        Destroy(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        // Moves speed units per frame along local z, so the distance depends on frame rate.
        transform.Translate(0, 0, speed);
    }
}
