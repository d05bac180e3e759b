/*
 * Runs one play session of the driving scene. Start resets the shared static state, turns on the
 * car picked in the main menu and sets the next unlock threshold from saved flags. Each frame,
 * Update eases the health bar toward carhealth and shows distance, score and speed for the active
 * car. When carhealth hits zero or gameover is set, it banks the score, shows the game over panel,
 * makes one ad call and reloads the scene once overtimer runs out. The public methods are button
 * handlers for pausing, quitting, switching cameras and leaving the scene, and most of them bank
 * points first.
 */
using UnityEngine;
using UnityEngine.UI;
public class General : MonoBehaviour {


	
	[SerializeField]
	public GameObject controlspanel;
	[SerializeField]
	public GameObject pausepanel;
	[SerializeField]
	public GameObject gameoverpanel;
	[SerializeField]
	public GameObject quitgamepanel;
	[SerializeField]
	public Image healthSprite;
	[SerializeField]
	public Text pointslabel;
	[SerializeField]
	public Text distancelabel;
	[SerializeField]
	public Text distanceCoveredLabel;
	[SerializeField]
	public Text speedLabel;
	[SerializeField]
	public Text levelpointsLabel;

	[SerializeField]
	public GameObject selectedcar;
	[SerializeField]
	public GameObject mainCamera;
	[SerializeField]
	public GameObject car1;
	[SerializeField]
	public GameObject car2;
	[SerializeField]
	public GameObject car3;
	[SerializeField]
	public GameObject car4;
	[SerializeField]
	public GameObject car5;


	private bool continuegamebool;
	
	public static GameObject collisioncar;
	
	/// <summary>
	/// These are static so other scripts can read or set them, but that also means they outlive a
	/// scene reload, which is why Start resets them.
	/// </summary>
	public static bool gameover;
	public static bool pausegame;
	
	/// <summary>
	/// Health runs from 3 down to 0. HealthPicked raises it by one per pickup, and zero ends the
	/// run in Update.
	/// </summary>
	public static int carhealth;
	public static int closeCalls;
	/// <summary>
	/// Points needed for the first car that is still locked, chosen in Start.
	/// </summary>
	public static int nextCartoUnlock;

	/// <summary>
	/// Seconds between the game over panel appearing and the scene reloading.
	/// </summary>
	public float overtimer;
	/// <summary>
	/// Guards the game over ad call so it happens once per run, as overonce does for BankPoints.
	/// </summary>
	public bool vsonce;
	bool onceagain;
	
	bool once;
	bool overonce;
	
	public GameObject v1cam1;
	public GameObject v1cam2;
	public GameObject v2cam1;
	public GameObject v2cam2;
	public GameObject v3cam1;
	public GameObject v3cam2;
	public GameObject v4cam1;
	public GameObject v4cam2;
	public GameObject v5cam1;
	public GameObject v5cam2;
	public GameObject vsad1;
	public GameObject vsad2;
	public GameObject vsad3;
	public GameObject vsad4;
	public GameObject vsad5;

	public float distancecovered;
	
	/// <summary>
	/// points is the saved running total. levelpoints is this run's score: first the rounded z
	/// distance, then scaled in BankPoints.
	/// </summary>
	int points;
	int multiplier;
	int levelpoints;

	/// <summary>
	/// Refreshed every Update from selectedcar. ChangeCamera and CameraChange read it, so they need
	/// at least one Update to have run.
	/// </summary>
	public PlayerCar selectedcarobject;
	
	// Use this for initialization
	void Start () {

		

		admob.Admob.Instance().removeBanner();
		vsonce = false;
		overtimer = 3f;
		overonce = false;
		levelpoints = 0;
		closeCalls = 0;
		carhealth = 3;
		// Time.timeScale is global and survives scene loads, so a run reloaded after pausing or
		// quitting, where it was set to 0, would otherwise start frozen.
		Time.timeScale = 1f;
		gameover = false;
		pausegame = false;
		// Saved total; BankPoints adds this run's score to it and writes it back.
		points = PlayerPrefs.GetInt("POINTS");

		// Turns on exactly one of the five cars to match the menu choice. For a value outside 1 to
		// 5, the cars keep their scene state and selectedcar keeps its Inspector value.
		if (MainMenu.selectedcar == 1)
		{
			car1.SetActive (true);
			car2.SetActive (false);
			car3.SetActive (false);
			car4.SetActive (false);
			car5.SetActive (false);
			selectedcar = car1;
		}
		
		if (MainMenu.selectedcar == 2)
		{
			car1.SetActive (false);
			car2.SetActive (true);
			car3.SetActive (false);
			car4.SetActive (false);
			car5.SetActive (false);
			selectedcar = car2;
		}

		if (MainMenu.selectedcar == 3)
		{
			car1.SetActive (false);
			car2.SetActive (false);
			car3.SetActive (true);
			car4.SetActive (false);
			car5.SetActive (false);
			selectedcar = car3;
		}

		if (MainMenu.selectedcar == 4)
		{
			car1.SetActive (false);
			car2.SetActive (false);
			car3.SetActive (false);
			car4.SetActive (true);
			car5.SetActive (false);
			selectedcar = car4;
		}

		if (MainMenu.selectedcar == 5)
		{
			car1.SetActive (false);
			car2.SetActive (false);
			car3.SetActive (false);
			car4.SetActive (false);
			car5.SetActive (true);
			selectedcar = car5;
		}
		// Checks the flags in order and uses the first car whose flag is 0. For example, CAR2 and
		// CAR3 set but CAR4 not gives 250000. With all four set, the static keeps its previous
		// value.
		if (PlayerPrefs.GetInt ("CAR2") == 0) {
			nextCartoUnlock = 30000;
		} else {
			if (PlayerPrefs.GetInt ("CAR3") == 0) {
				nextCartoUnlock = 80000;
			} else {
				if (PlayerPrefs.GetInt ("CAR4") == 0) {
					nextCartoUnlock = 250000;
				} else {
					if (PlayerPrefs.GetInt ("CAR5") == 0) {
						nextCartoUnlock = 500000;
					}
				}
			}
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		// While the game over panel shows, overtimer counts down 3 seconds of scaled time and then
		// the current scene reloads.
		if (gameoverpanel.activeInHierarchy)
		{
			if (overtimer > 0)
			{
				overtimer-=Time.deltaTime;
			}
			
			if (overtimer <= 0)
			{
				Application.LoadLevel (Application.loadedLevel);
			}
		}
		
		
		selectedcarobject = selectedcar.GetComponent<PlayerCar> ();
		// The fill moves 0.01 per frame toward one third of the bar per health point. Dropping
		// from 3 to 2 takes about 33 frames to fall from 1 to about 0.67, and it settles within
		// 0.01 of the target rather than exactly on it. Health above 3 matches no branch, so the
		// bar is left as it is.
		if (carhealth == 3 && healthSprite.fillAmount < 1f)
		{
			healthSprite.fillAmount+=0.01f;
		}
		if (carhealth == 2 )
		{
			if (healthSprite.fillAmount > 0.67)
			{
				healthSprite.fillAmount-=0.01f;
			}

			if (healthSprite.fillAmount < 0.67)
			{
				healthSprite.fillAmount+=0.01f;
			}
		}
		if (carhealth == 1 )
		{
			if (healthSprite.fillAmount > 0.33)
			{
				healthSprite.fillAmount-=0.01f;
			}
			
			if (healthSprite.fillAmount < 0.33)
			{
				healthSprite.fillAmount+=0.01f;
			}
		}
		// Zero health empties the bar at once instead of easing down.
		if (carhealth == 0)
		{
			healthSprite.fillAmount = 0f;
		}
		
		// levelpoints is the car's z rounded to whole units. The distance label shows z/1000 to
		// two decimals, so z = 1234.6 gives 1235 and "1.23". Speed is PlayerControls.speed times
		// 100 with no decimals.
		if (car1.activeInHierarchy)
		{
			levelpoints = Mathf.RoundToInt(car1.transform.position.z);
			levelpointsLabel.text = levelpoints.ToString();
			distanceCoveredLabel.text = (car1.transform.position.z / 1000).ToString("F2");
			speedLabel.text = (car1.GetComponent <PlayerControls> ().speed*100).ToString("0");
		}
		if (car2.activeInHierarchy)
		{
			levelpoints = Mathf.RoundToInt(car2.transform.position.z);
			levelpointsLabel.text = levelpoints.ToString();
			distanceCoveredLabel.text = (car2.transform.position.z / 1000).ToString("F2");
			speedLabel.text = (car2.GetComponent <PlayerControls> ().speed*100).ToString("0");
		}
		
		if (car3.activeInHierarchy)
		{
			levelpoints = Mathf.RoundToInt(car3.transform.position.z);
			levelpointsLabel.text = levelpoints.ToString();
			distanceCoveredLabel.text = (car3.transform.position.z / 1000).ToString("F2");
			speedLabel.text = (car3.GetComponent <PlayerControls> ().speed*100).ToString("0");
		}
		
		if (car4.activeInHierarchy)
		{
			levelpoints = Mathf.RoundToInt(car4.transform.position.z);
			levelpointsLabel.text = levelpoints.ToString();
			distanceCoveredLabel.text = (car4.transform.position.z / 1000).ToString("F2");
			speedLabel.text = (car4.GetComponent <PlayerControls> ().speed*100).ToString("0");
		}
		
		if (car5.activeInHierarchy)
		{
			levelpoints = Mathf.RoundToInt(car5.transform.position.z);
			levelpointsLabel.text = levelpoints.ToString();
			distanceCoveredLabel.text = (car5.transform.position.z / 1000).ToString("F2");
			speedLabel.text = (car5.GetComponent <PlayerControls> ().speed*100).ToString("0");
		}

		// Escape freezes time and fades in the quit panel; QuitGameNo undoes both.
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			Time.timeScale = 0.0f;
			quitgamepanel.GetComponent<TweenAlpha>().PlayForward();
		}
		
		if (carhealth == 0)
		{
			gameover = true;
		}
		
		// overonce keeps BankPoints from adding the score again on later frames while gameover
		// stays true.
		if (gameover == true)
		{
			if (overonce == false)
			{
				BankPoints ();
				overonce = true;
			}
			gameoverpanel.SetActive (true);
			
			// Only the ad object paired with the active car is called, and vsonce stops the call
			// from repeating.
			if (vsonce == false)
			{
				
				if(car1.activeInHierarchy)
				{
					vsad1.GetComponent <CallAdManager> ().call_Vast3D ();
					vsonce = true;
				}
				
				if(car2.activeInHierarchy)
				{
					vsad2.GetComponent <CallAdManager> ().call_Vast3D ();
					vsonce = true;
				}
				
				if(car3.activeInHierarchy)
				{
					vsad3.GetComponent <CallAdManager> ().call_Vast3D ();
					vsonce = true;
				}
				
				if(car4.activeInHierarchy)
				{
					vsad4.GetComponent <CallAdManager> ().call_Vast3D ();
					vsonce = true;
				}
				
				if(car5.activeInHierarchy)
				{
					vsad5.GetComponent <CallAdManager> ().call_Vast3D ();
					vsonce = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Switches between the interior model with its camera and the exterior chasis, based on
	/// whether interior is active now.
	/// </summary>
	public void ChangeCamera ()
	{
		if ( selectedcarobject.interior.activeInHierarchy == true)
		{
			selectedcarobject.interior.SetActive (false);
			selectedcarobject.interiorCamera.SetActive (false);
			selectedcarobject.chasis.SetActive (true);
		}
		else
		{
			selectedcarobject.interior.SetActive (true);
			selectedcarobject.interiorCamera.SetActive (true);
			selectedcarobject.chasis.SetActive (false);
		}
	}
	
	
	
	public void CrazyBikeTrafficRacing ()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.crazy.bike.traffic.racer.free");
	}
	
	public void QuitGameYes()
	{
		Application.Quit();
	}
	
	/// <summary>
	/// Fades the quit panel back out and restarts time after Escape froze it.
	/// </summary>
	public void QuitGameNo()
	{
		quitgamepanel.GetComponent<TweenAlpha>().PlayReverse();
		Time.timeScale = 1f;
	}
	
	public void ContinueCrossButton()
	{
		BankPoints();
	}
	
	/// <summary>
	/// Tries each interstitial source in turn and shows the first one that reports ready, falling
	/// back to the last without a readiness check. It then freezes time and swaps the controls for
	/// the pause panel; ResumeGameButton reverses those four steps.
	/// </summary>
	public void PauseButton()
	{
		
		if (UnityEngine.Advertisements.Advertisement.IsReady()) //Show unity interstital if it's available
		{
			UnityEngine.Advertisements.Advertisement.Show();
		}
		else if (Heyzap.HZInterstitialAd.IsAvailable()) //Show heyzap otherwise 
		{
			Heyzap.HZInterstitialAd.Show();
		}
		else
		{
			AppLovin.ShowInterstitial();
		}
		
		Time.timeScale = 0.0f;
		controlspanel.SetActive (false);	
		pausepanel.SetActive (true);
		pausegame = true;
	}
	
	/// <summary>
	/// Banks the run before reloading, so restarting from pause keeps the points earned so far.
	/// </summary>
	public void RestartLevelButton()
	{
		BankPoints();
		Application.LoadLevel (Application.loadedLevel);
		
	}
	
	/// <summary>
	/// Does not call BankPoints; points were already banked when the game ended.
	/// </summary>
	public void GameOverRestartButton()
	{
		Application.LoadLevel (Application.loadedLevel);
		
	}
	
	/// <summary>
	/// Leaves without banking because the game over path has already banked. Sets
	/// LoadingScript.leveltoload to 0 before loading scene index 1.
	/// </summary>
	public void GameOverMainMenu()
	{
		LoadingScript.leveltoload = 0;
		Application.LoadLevel (1);
	}

	/// <summary>
	/// Same scene change as GameOverMainMenu, but banks the run first.
	/// </summary>
	public void MainMenuButton()
	{
		BankPoints();
		LoadingScript.leveltoload = 0;
		Application.LoadLevel (1);
		
	}
	
	public void ResumeGameButton ()
	{
		Time.timeScale = 1.0f;
		controlspanel.SetActive (true);
		pausepanel.SetActive (false);
		pausegame = false;
	}
	
	public void ChartboostMoreGames ()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=ZALVORO&hl=en");
	}
	
	public void Playgamebutton()
	{
		pausegame = false;
		Time.timeScale = 1.0f;
		
	}
	
	
	
	/// <summary>
	/// Switches between the scene's main camera and the car's chasisCamera, based on whether the
	/// main camera is active.
	/// </summary>
	public void CameraChange ()
	{
		if (mainCamera.activeInHierarchy == true)
		{
			mainCamera.SetActive (false);
			selectedcarobject.chasisCamera.SetActive (true);
		}
		else
		{
			selectedcarobject.chasisCamera.SetActive (false);
			mainCamera.SetActive (true);
		}
	}
	
	/// <summary>
	/// Turns this run's levelpoints into score and adds it to the saved total. The distance label
	/// is written before scaling. levelpoints is then multiplied by the active car's factor (1, 2,
	/// 5, 8 or 10), and 100 is added per close call. For example, car3 at 1235 metres with 3 close
	/// calls gives 1235*5 + 300 = 6475, which is added to points and saved under POINTS.
	/// </summary>
	public void BankPoints (){
		if (car1.activeInHierarchy == true)
		{
			distancelabel.text = levelpoints.ToString () + " METERS";
			levelpoints *= 1;
			levelpoints += closeCalls*100;
			pointslabel.text = levelpoints.ToString () + " POINTS";
			points += levelpoints;
			PlayerPrefs.SetInt ("POINTS", points);
		}
		
		if (car2.activeInHierarchy)
		{
			distancelabel.text = levelpoints.ToString () + " METERS";
			levelpoints *= 2;
			levelpoints += closeCalls*100;
			pointslabel.text = levelpoints.ToString () + " POINTS";
			points += levelpoints;
			PlayerPrefs.SetInt ("POINTS", points);
		}

		if (car3.activeInHierarchy)
		{
			distancelabel.text = levelpoints.ToString () + " METERS";
			levelpoints *= 5;
			levelpoints += closeCalls*100;
			pointslabel.text = levelpoints.ToString () + " POINTS";
			points += levelpoints;
			PlayerPrefs.SetInt ("POINTS", points);
		}

		if (car4.activeInHierarchy)
		{
			distancelabel.text = levelpoints.ToString () + " METERS";
			levelpoints *= 8;
			levelpoints += closeCalls*100;
			pointslabel.text = levelpoints.ToString () + " POINTS";
			points += levelpoints;
			PlayerPrefs.SetInt ("POINTS", points);
		}

		if (car5.activeInHierarchy)
		{
			distancelabel.text = levelpoints.ToString () + " METERS";
			levelpoints *= 10;
			levelpoints += closeCalls*100;
			pointslabel.text = levelpoints.ToString () + " POINTS";
			points += levelpoints;
			PlayerPrefs.SetInt ("POINTS", points);
		}
		

	}
	
	public void OnCloseCallTweenFinished ()
	{
	}
	/// <summary>
	/// Banks the run and then loads scene index 5.
	/// </summary>
	public void Backtomain ()
	{
		BankPoints ();
		Application.LoadLevel (5);
	}
	
}
