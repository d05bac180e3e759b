/*
 * Waits two seconds after start, then asks the assigned ad manager to run call_Vast3D once.
 */
using UnityEngine;
using System.Collections;

public class experianceAds : MonoBehaviour {

	public CallAdManager myObj;
	// Use this for initialization
	void Start () {
		StartCoroutine ("waitTime");
	}
	
	IEnumerator waitTime() {
        
        

        yield return new WaitForSeconds (2.0f);

        myObj.call_Vast3D();
			
	}
}
