using UnityEngine;

public class VR_Stat_Delay : MonoBehaviour {


    public GameObject Vr_Cam;

    public float Timer;
	// Use this for initialization
	void Start ()
    {

        // Time.deltaTime is scaled, so time scale is reset to 1 or the delay could never run out.
        Time.timeScale = 1;

        Timer = 0.1f;



	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Timer > 0)
        {
            Timer -= Time.deltaTime;
        }

        if(Timer <= 0)
        {

            Vr_Cam.SetActive(true);
        }
        

	}

   

}
