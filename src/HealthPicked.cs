using UnityEngine;

public class HealthPicked : MonoBehaviour {



	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate (Vector3.forward * Time.deltaTime*10);
	}
	
	/// <summary>
	/// Health has no upper cap here; values above 3 leave the health bar unchanged.
	/// </summary>
	public void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			General.carhealth++;
			Destroy (gameObject);
		}
	}
}
