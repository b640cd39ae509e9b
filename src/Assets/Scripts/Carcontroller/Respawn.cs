/*
 * Each frame it watches a car controller and resets its yaw to 180 when the heading falls in set
 * ranges, when speed stays below 1 for 10 seconds, or when RespawnObject is set from outside. The
 * reset runs on the frame after the flag is raised.
 */
using UnityEngine;

public class Respawn : MonoBehaviour
{
    public bool RespawnObject;
    public float timeToRespawn;

    private float timer;
    float spawnDelay = 2.0f;

	// Use this for initialization
	void Start ()
    {
        spawnDelay = 2.0f;

	}
	
	// Update is called once per frame
	void Update ()
    {
        if (RespawnObject)
        {

            gameObject.SetActive(false);
            transform.localEulerAngles = new Vector3(0, 180, 0);
            transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            gameObject.SetActive(true);
            timeToRespawn = 0;
            RespawnObject = false;
        }

        // The yaw range covers 300 to 360 degrees and 0 to 10 degrees.
        if (transform.localEulerAngles.y <= 10 || transform.eulerAngles.y >= 300)
        {
            RespawnObject = true;
        }

        if (GetComponent<RCC_CarControllerV3>().speed < 1.0f)
        {
            if ((timeToRespawn += Time.deltaTime) >= 10.0f)
            {

                RespawnObject = true;
            }
        }
        else
        {
            timeToRespawn = 0;
        }

        if (transform.localEulerAngles.y == 90)
        {
            RespawnObject = true;
        }
	}

}
