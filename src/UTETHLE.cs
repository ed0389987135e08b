using UnityEngine;

public class UTETHLE : MonoBehaviour
{

    private Vector3 startpos;
    private Vector3 reachpos;
    public float pointtoMove;
    public float speed;

    // Use this for initialization
    void Start ()
    {
        startpos = transform.position;
        reachpos = new Vector3(startpos.x, startpos.y + pointtoMove, startpos.z);
    }
	
	// Update is called once per frame
	void Update ()
    {
        // t is a constant, not an accumulated value, so the object stays at one point: with
        // timeScale 1 and speed 0.5 it sits halfway. t is clamped to 0..1.
        transform.position = Vector3.Lerp(startpos, reachpos, Time.timeScale * speed);

    }
}
