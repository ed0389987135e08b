/*
 * Spins its object each frame while the shared static isrotating flag is set; n picks the axis: 1
 * for Y, 2 for X, 3 for Z.
 */
using UnityEngine;

public class RotatorScript : MonoBehaviour
{
    public static bool isrotating = false;
    public float speed;
    public int n;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (isrotating == true)
        {
            Debug.Log("suiiiiiiiiiiii");
            if (n == 1)
            {
                // speed is in degrees per frame, so the turn rate follows the frame rate.
                transform.Rotate(0, speed, 0);
            }
            if (n == 2)
            {
                transform.Rotate(speed,0,0);
            }
            if (n == 3)
            {
                transform.Rotate(0, 0, speed);
            }

        }
    }
}
