/*
 * Pulls the rock toward a point offset by -100 on z from the RCC_Camera, easing as the fraction
 * grows.
 */
using UnityEngine;

public class lerp : MonoBehaviour
{
    private float currentLerpTime;
    private float perc;
    float lerpTime = 2f;
    public GameObject rock;
    private Transform pos;
    // Use this for initialization
    void Start()
    {
        Destroy(this.gameObject);
        pos = FindObjectOfType<RCC_Camera>().transform;
    }
    void Update()
    {
        Vector3 mpos = pos.position + new Vector3(0, 0, -100);
        // At 0.01 times deltaTime, perc reaches 1 after 200 seconds; each frame closes that
        // fraction of the gap that is left.
        currentLerpTime = currentLerpTime + Time.deltaTime * 0.01f;
        if (currentLerpTime >= lerpTime)
        {
            currentLerpTime = lerpTime;
        }
        perc = currentLerpTime / lerpTime;
        rock.transform.position = Vector3.Lerp(rock.transform.position, mpos, perc);

        if (perc == 1)
        {
            perc = 0f;
            currentLerpTime = 0;
        }
    }
}
