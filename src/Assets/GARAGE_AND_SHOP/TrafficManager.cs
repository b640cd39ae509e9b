/*
 * Brings traffic cars into play on a timer. Five seconds after Start and then every 7 seconds,
 * SpawnTrafficCars picks the next car and spawn point from round-robin counters and places the car
 * there. It also raises the car's respawn delay and top speed, parents it under Traffic_Container
 * and makes its Rigidbody non-kinematic. Once the container has five or more children, the
 * repeating spawn is cancelled. SpawnTime also calls SpawnNumber, so both share the Spoints
 * cursor.
 */
using UnityEngine;

public class TrafficManager : MonoSingleton<TrafficManager> {

    public GameObject[] TrafficSpwner;
    public Transform[] SpawnPoints;
    public Transform Traffic_Container;
    int carPoints;
    int Spoints;
    public float timerToTransform = 10.0f;
    public bool StartCarsTransform;
    public bool waitforCar;
    int speed;
    int Trafficnumber;

    void Awake()
    {
        Instance = this;
    }

	void Start ()
    {
        StartCarsTransform = false;
        waitforCar = false;
        Spoints = 0;
        // TrafficNumbers increments before returning, so the first car used is index 1 to 5, and
        // later indices wrap from 9 to 0, needing ten TrafficSpwner entries.
        Trafficnumber = Random.Range(0, 5);
        InvokeRepeating("SpawnTrafficCars", 5.0f, 7.0f);
    }
	
	void SpawnTrafficCars ()
    {
        speed = speed + 10;
        int rndPt = SpawnNumber();
        int traffNumber = TrafficNumbers();
            TrafficSpwner[traffNumber].transform.position = SpawnPoints[rndPt].transform.position;
            TrafficSpwner[traffNumber].transform.rotation = SpawnPoints[rndPt].transform.rotation;
        TrafficSpwner[traffNumber].GetComponent<SpawnTime>().TimeToSpawn = speed;
        TrafficSpwner[traffNumber].GetComponent<RCC_AICarController>().maximumSpeed = TrafficSpwner[traffNumber].GetComponent<RCC_AICarController>().maximumSpeed+5;
        TrafficSpwner[traffNumber].transform.parent = Traffic_Container.transform;

        TrafficSpwner[traffNumber].GetComponent<Rigidbody>().isKinematic = false;

        if (Traffic_Container.transform.childCount >= 5)
        {
            waitforCar = true;
            CancelInvoke();
        }
    }

    public int TrafficNumbers()
    {
        Trafficnumber++;
        if (Trafficnumber >= 10)
        {
            Trafficnumber = 0;
        }
        return Trafficnumber;
    }

    public int SpawnNumber()
    {
        // With 4 spawn points this returns 1, 2, 3, 0, 1 and so on.
        Spoints++;
        if (Spoints >= SpawnPoints.Length)
        {
            Spoints = 0;
        }
        return Spoints;
    }
}
