/*
 * Spawns traffic around the player's car on several independent countdown timers. Each frame it
 * picks the player's car from five candidates. Traffic ahead spawns at intervals that shorten as
 * the car's speed rises. Trucks spawn every 3 s. Health coins spawn every 10 s while
 * General.carhealth is below 3. When the car is slow, extra cars appear behind it. All spawn
 * positions are offsets from zValue, the player's z captured at the last ahead-spawn.
 */
using UnityEngine;

public class TrafficSpawning : MonoBehaviour {

	public float[] xarray;
    public float timer=8;
    public float timerhealth=10;
    public float othertimer=2;
    public GameObject[] trafficCarsArray;
    public GameObject[] trucks;
    public float trucktimer=5;
    public GameObject car1;
    public GameObject car2;
    public GameObject car3;
    public GameObject car4;
    public GameObject car5;
    public GameObject selectedcar;

    public float zValue;
    public GameObject healthcoin;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        //It will select the car from the given car based on their active position
        if(car1.activeInHierarchy)
        {
            // The checks run in order and later matches overwrite earlier ones, so if several cars
            // are active, the highest-numbered one wins. If none is active, the previous selection
            // is kept.
            selectedcar = car1;
        }
        if (car2.activeInHierarchy)
        {
            selectedcar = car2;
        }
        if (car3.activeInHierarchy)
        {
            selectedcar = car3;
        }
        if (car4.activeInHierarchy)
        {
            selectedcar = car4;
        }
        if (car5.activeInHierarchy)
        {
            selectedcar = car5;
        }

        //Spawning  based on the speed of the car

        if (timer >= 0)
        {
            timer -= Time.deltaTime;
        }

        // The speed bands are contiguous and do not overlap, so exactly one reset applies. For
        // example, a speed of 0.8 falls in [0.7, 1) and gives a 2 s wait before the next
        // ahead-spawn.
        if (timer <= 0)
        {
            if (selectedcar.GetComponent<PlayerControls>().speed < 0.31f)
            {
                timer = 4f;
            }

            if (selectedcar.GetComponent<PlayerControls>().speed >= 0.31f && selectedcar.GetComponent<PlayerControls>().speed < 0.7f)
            {
                timer = 3f;
            }

            if (selectedcar.GetComponent<PlayerControls>().speed >= 0.7f && selectedcar.GetComponent<PlayerControls>().speed < 1f)
            {
                timer = 2f;
            }

            if (selectedcar.GetComponent<PlayerControls>().speed >= 1f && selectedcar.GetComponent<PlayerControls>().speed < 1.4f)
            {
                timer = 1f;
            }

            if (selectedcar.GetComponent<PlayerControls>().speed >= 1.4f && selectedcar.GetComponent<PlayerControls>().speed < 1.7f)
            {
                timer = 0.8f;
            }

            if (selectedcar.GetComponent<PlayerControls>().speed >= 1.7f)
            {
                timer = 0.5f;
            }


            // zValue is updated only here. Trucks, coins and rear spawns therefore use the z
            // recorded at the most recent ahead-spawn, not the car's current position.
            zValue = selectedcar.transform.position.z;

            // The integer Random.Range excludes its maximum, so only trafficCarsArray indices 0 to
            // 3 and xarray indices 0 to 2 are ever chosen.
            Instantiate(trafficCarsArray[RandomNumberGeneration(0, 4)], new Vector3(xarray[RandomNumberGeneration(0, 3)], 0, zValue + 200), Quaternion.identity);
        }

        if (trucktimer>=0)
        {
            trucktimer -= Time.deltaTime;
        }

        if (trucktimer<=0)
        {
            trucktimer = 3;
            // Trucks always use the first prefab and a fixed lane position, placed 300 units ahead
            // of zValue.
            Instantiate(trucks[0],new Vector3(4.23f,1.84f,zValue+300),Quaternion.identity);

        }
        // While health is 3 or more, this countdown pauses and keeps its remaining time rather
        // than resetting.
        if (General.carhealth < 3)
        {

            if (timerhealth >= 0)
            {
                timerhealth -= Time.deltaTime;
            }

            if (timerhealth <= 0)
            {
                timerhealth = 10;
                Instantiate(healthcoin, new Vector3(xarray[RandomNumberGeneration(0, 3)], 0, zValue + 250), Quaternion.identity);
            }
        }

        // Below a speed of 0.5, a second timer adds cars 20 units behind zValue every 2 s, on top
        // of the ahead-spawns.
        if (selectedcar.GetComponent<PlayerControls>().speed<0.5)
        {
            if (othertimer >= 0)
            {
                othertimer -= Time.deltaTime;
            }

            if (othertimer <= 0)
            {
                othertimer = 2;
                Instantiate(trafficCarsArray[RandomNumberGeneration(0, 4)], new Vector3(xarray[RandomNumberGeneration(0, 3)],0,  zValue - 20), Quaternion.identity);
            }
        }
	}

    //genrating a radom number
    public int RandomNumberGeneration(int mins, int maxs)
    {
        return Random.Range(mins, maxs);

    }
}
