using UnityEngine;

/// <summary>
/// Drives the car forward and takes the hits: a crash into traffic costs one health, passing
/// through a traffic car's trigger is a close call.
/// </summary>
public class PlayerControls : MonoBehaviour {
	public float speed;

	// Update is called once per frame
	void Update () {
		// Scaled by timeScale, so the car stands while the game is paused.
		transform.Translate (Vector3.forward * speed * Time.timeScale);
	}

	void OnCollisionEnter (Collision col)
	{
		if (col.gameObject.tag == "TrafficCars")
		{
			General.carhealth--;
			General.collisioncar = col.gameObject;
		}
	}

	void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "TrafficCars")
		{
			General.closeCalls++;
		}
	}
}
