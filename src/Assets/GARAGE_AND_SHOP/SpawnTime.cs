/*
 * Recycles a traffic car: touching a "Spawner" trigger hides it, moves it to the next
 * TrafficManager spawn point and reactivates it TimeToSpawn seconds later. Entering or leaving a
 * "viewport" trigger turns collisions within layer 14 on or off.
 */
using UnityEngine;

public class SpawnTime : MonoBehaviour {

    public int TimeToSpawn = 10;

    public void OnTriggerEnter(Collider other)
    {

        if(other.gameObject.tag == "Spawner")
        {
            int rndPt = TrafficManager.Instance.SpawnNumber();
            
            gameObject.SetActive(false);
            transform.position = TrafficManager.Instance.SpawnPoints[rndPt].transform.position;
            transform.rotation = TrafficManager.Instance.SpawnPoints[rndPt].transform.rotation;
            Debug.Log(TimeToSpawn);
            // TimeToSpawn comes from TrafficManager's running speed value, which grows by 10 per
            // spawn, so the third car placed waits 30 seconds.
            Invoke("TimeToSpawnFunc", TimeToSpawn);

        }

        if(other.gameObject.tag == "viewport")
        {
            Physics.IgnoreLayerCollision(14, 14, false);
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "viewport")
        {
            Physics.IgnoreLayerCollision(14, 14, true);
        }
    }

    void TimeToSpawnFunc()
    {
        gameObject.SetActive(true);
    }

}
