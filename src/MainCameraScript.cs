/*
 * Makes the camera follow the player's car along the track. Each frame it takes the z position of
 * the first active car of five and sits 17 units behind it, keeping its own x and y.
 */
using UnityEngine;

public class MainCameraScript : MonoBehaviour {
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject car5;
	public float zValue;
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		if (car1.activeInHierarchy)
		{
			zValue = car1.transform.position.z;
		}
		else if (car2.activeInHierarchy)
		{
			zValue = car2.transform.position.z;
		}
		else if (car3.activeInHierarchy)
		{
			zValue = car3.transform.position.z;
		}
		else if (car4.activeInHierarchy)
		{
			zValue = car4.transform.position.z;
		}
		else if (car5.activeInHierarchy)
		{
			zValue = car5.transform.position.z;
		}

		// If no car is active, zValue keeps its last value and the camera holds its place.
		transform.position = new Vector3 (transform.position.x, transform.position.y, zValue-17f);
	}
}
