/*
 * Each physics step, the camera moves and turns a fraction of the way toward its target, which
 * gives a damped follow.
 */
using UnityEngine;

public class cameraFollow : MonoBehaviour {


    public GameObject target;

    public float rotationDamping = 6f;
    public float positionDamping = 15f;

    

    
	// Use this for initialization
	void Start ()
    {	

	
	}

    void FixedUpdate()
    {
        // Lerp clamps t to 1. For example, 15 × 0.02 s = 0.3 closes 30% of the gap per step.
        transform.position = Vector3.Lerp(transform.position, target.transform.position, positionDamping * Time.deltaTime);
        transform.rotation = Quaternion.Lerp(transform.rotation, target.transform.rotation, rotationDamping * Time.deltaTime);
    }
	

}
