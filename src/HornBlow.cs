using UnityEngine;

public class HornBlow : MonoBehaviour {
	public GameObject hornblow;
	// Use this for initialization
	void Start () {
		// Needs an object tagged "Horn" with an AudioSource to exist when Start runs.
		hornblow = GameObject.FindGameObjectWithTag ("Horn");
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			hornblow.GetComponent<AudioSource>().Play();
		}
	}
}
