using UnityEngine;

public class HealthPickupRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		

	}
	
	// Update is called once per frame
	void Update () {
		// Turns 5 degrees per frame, so the spin speed depends on frame rate.
		transform.Rotate (0f, 0f, 5f);
	}
	
}
