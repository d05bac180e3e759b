using UnityEngine;

public class Loading2 : MonoBehaviour {
	public float timer;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1f;
		timer = 2f;
		
		// Loads the next interstitial right after showing one, so one is ready for the next
		// screen.
		if (admob.Admob.Instance().isInterstitialReady())
		{
			admob.Admob.Instance().showInterstitial(); //Show Admob if it's ready first
			admob.Admob.Instance().loadInterstitial();
		}
			
		else
		{	
			StartApp.StartAppWrapper.showAd(); //Show Startapp otherwise
			StartApp.StartAppWrapper.loadAd();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if (timer > 0)
		{
			timer -= Time.deltaTime;
		}
		
		// Loads scene 0 after 2 seconds; Start resets timeScale so this timer runs.
		if (timer <= 0)
		{
			Application.LoadLevel (0);
		}
		
	}
}
