using UnityEngine;

/// <summary>
/// Moves 8 units per second along its local forward and removes traffic cars it hits.
/// </summary>
public class TrucksMovement : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        transform.Translate(Vector3.forward * Time.deltaTime * 8);
	
	}

    //destroying the traffic cars when they collide with the truck

    public void OnCollisionEnter(Collision col)
    {

        if (col.gameObject.tag == "TrafficCars")
        {


            Destroy(col.gameObject);
        }
    }
}
