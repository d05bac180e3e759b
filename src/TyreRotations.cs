using UnityEngine;

public class TyreRotations : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Turns 30 degrees per frame about local x, so spin rate follows frame rate.
		transform.Rotate(-30,0,0);
	
	}   
}
