/*
 * xUnit tests that drive the race scene frame by frame through Engine.Frame and check General and
 * the smaller behaviours through captured console output, static fields, PlayerPrefs and the scene
 * list. Most tests build the scene with Program.BuildRaceScene and run one frame so that every
 * Start has run. Then they set positions, speeds, timers or time scale directly and assert on
 * labels, object positions, saved points and the loaded level. The assembly attribute runs the
 * tests one after another, because every test changes the same static state.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// The stand-ins' state is static, so each test starts from a cleared scene, a fresh PlayerPrefs
/// file, no ad ready and its own captured output.
public class RaceTests {
	/// <summary>
	/// Console.SetOut points all output here, so the ad, audio, quit and URL lines become
	/// assertable text.
	/// </summary>
	StringWriter output = new StringWriter ();
	General general;

	public RaceTests () {
		Console.SetOut (output);
		// GetTempFileName creates an empty file, which Read turns into an empty dictionary, so
		// every key starts at 0.
		PlayerPrefs.path = Path.GetTempFileName ();
		GameObject.scene.Clear ();
		// Starting at 2 lets a test tell whether a load happened; for example, the loading-screen
		// test expects 2 until its wait is over.
		Application.loadedLevel = 2;
		admob.Admob.Instance ().interstitialReady = false;
		StartApp.StartAppWrapper.takesBackPress = false;
		UnityEngine.Advertisements.Advertisement.ready = false;
		Heyzap.HZInterstitialAd.available = false;
	}

	void Race (int car) {
		MainMenu.selectedcar = car;
		general = Program.BuildRaceScene ();
		// One frame runs Start on every active behaviour, which shows the chosen car and resets
		// health, close calls and time scale before the test acts.
		Run (1);
	}

	/// <summary>
	/// The seconds are unscaled; behaviours that use Time.deltaTime see them multiplied by
	/// Time.timeScale, and frozen time makes that 0.
	/// </summary>
	static void Run (int frames, float seconds = 0.1f) {
		for (int i = 0; i < frames; i++) Engine.Frame (seconds);
	}

	/// <summary>
	/// Returns the first component of type T on any scene object; prefabs are excluded, and First
	/// throws when none exists.
	/// </summary>
	static T Find<T> () where T : class => GameObject.scene.Select (g => g.GetComponent<T> ()).First (c => c != null);

	/// <summary>
	/// A bare scene object with the TrafficCars tag and a collider, enough for the tag checks in
	/// the message handlers.
	/// </summary>
	static GameObject Traffic () => new GameObject ("traffic") { tag = "TrafficCars" }.AddComponent<Collider> ().gameObject;

	/// <summary>
	/// Sends the message the way a physics engine would, so every behaviour on the object with an
	/// OnCollisionEnter method gets it.
	/// </summary>
	static void Crash (GameObject car, GameObject other) => car.SendMessage ("OnCollisionEnter", new Collision { gameObject = other });

	[Theory]
	[InlineData (1, 1)]
	[InlineData (2, 2)]
	[InlineData (3, 5)]
	[InlineData (4, 8)]
	[InlineData (5, 10)]
	public void GameOverBanksScoreOnceShowsItCallsTheAdAndReloads (int car, int multiplier) {
		// Points already saved, so the assertions show that the run's points are added to the
		// total, not written over it.
		PlayerPrefs.SetInt ("POINTS", 1000);
		Race (car);
		// Speed 0 keeps the car at 1200 while frames run, so the distance stays 1200 METERS.
		general.selectedcar.GetComponent<PlayerControls> ().speed = 0f;
		general.selectedcar.transform.position = new Vector3 (0f, 0f, 1200f);
		var traffic = Traffic ();
		// Four close calls add 400 to the score; for car 3, 1200 × 5 + 400 = 6400 points, and 7400
		// is saved.
		for (int i = 0; i < 4; i++) general.selectedcar.SendMessage ("OnTriggerEnter", traffic.GetComponent<Collider> ());
		// Three crashes take health from 3 to 0, which leads to the game over.
		for (int i = 0; i < 3; i++) Crash (general.selectedcar, traffic);
		Run (25);
		Assert.Equal ("1200 METERS", general.distancelabel.text);
		Assert.Equal ((1200 * multiplier + 400) + " POINTS", general.pointslabel.text);
		Assert.Equal (1000 + 1200 * multiplier + 400, PlayerPrefs.GetInt ("POINTS"));
		// Exactly one line for this car's ad object shows the ad is called once, even though 25
		// frames pass after the game over.
		Assert.Single (output.ToString ().Split ('\n'), l => l.StartsWith ("CallAdManager: 3D video ad on vsad" + car));
		Assert.True (general.gameoverpanel.activeSelf);
		Assert.NotEmpty (GameObject.scene);
		// The reload comes later: the scene is still populated after 25 frames and is empty after
		// 7 more.
		Run (7);
		Assert.Empty (GameObject.scene);
		Assert.Equal (2, Application.loadedLevel);
	}

	[Theory]
	[InlineData (1, 1)]
	[InlineData (2, 2)]
	[InlineData (3, 3)]
	[InlineData (4, 4)]
	[InlineData (5, 5)]
	[InlineData (7, 1)]
	public void StartShowsTheChosenCarAndResetsTheRun (int chosen, int shown) {
		// These values are set wrong on purpose, so the assertions prove that Start resets them.
		General.carhealth = 0;
		General.closeCalls = 5;
		Time.timeScale = 0f;
		Race (chosen);
		var cars = new[] { general.car1, general.car2, general.car3, general.car4, general.car5 };
		// An out-of-range choice such as 7 falls back to car1, and exactly one car is left active.
		Assert.Equal (new[] { shown }, Enumerable.Range (1, 5).Where (i => cars[i - 1].activeSelf));
		Assert.Same (cars[shown - 1], general.selectedcar);
		Assert.Equal (3, General.carhealth);
		Assert.Equal (0, General.closeCalls);
		Assert.Equal (1f, Time.timeScale);
		Assert.Contains ("AdMob: remove banner", output.ToString ());
	}

	[Theory]
	[InlineData (0, 30000)]
	[InlineData (1, 80000)]
	[InlineData (2, 250000)]
	[InlineData (3, 500000)]
	[InlineData (4, 7)]
	public void NextCarToUnlockIsTheFirstLockedOne (int unlocked, int next) {
		// Marks cars 2 up to 1 + unlocked as bought; with all four bought, the field keeps the 7
		// set below.
		for (int car = 2; car < 2 + unlocked; car++) PlayerPrefs.SetInt ("CAR" + car, 1);
		General.nextCartoUnlock = 7;
		Race (1);
		Assert.Equal (next, General.nextCartoUnlock);
	}

	[Fact]
	public void HudShowsPointsDistanceSpeedAndEasesTheHealthBar () {
		Race (2);
		// Frozen time keeps the car at 1234.5 while the frames run; the labels show 1234 points,
		// 1.23 km and 125 for speed 1.25.
		Time.timeScale = 0f;
		general.car2.transform.position = new Vector3 (0f, 0f, 1234.5f);
		general.car2.GetComponent<PlayerControls> ().speed = 1.25f;
		General.carhealth = 2;
		Run (1);
		Assert.Equal ("1234", general.levelpointsLabel.text);
		Assert.Equal ("1.23", general.distanceCoveredLabel.text);
		Assert.Equal ("125", general.speedLabel.text);
		// The bar eases instead of jumping: from 1.00 it drops about 0.01 a frame and settles near
		// 0.67 for health 2 and 0.33 for health 1.
		Assert.Equal (0.99f, general.healthSprite.fillAmount, 0.001f);
		Run (50);
		Assert.Equal (0.67f, general.healthSprite.fillAmount, 0.011f);
		General.carhealth = 1;
		Run (50);
		Assert.Equal (0.33f, general.healthSprite.fillAmount, 0.011f);
		General.carhealth = 3;
		Run (1);
		// Raising health moves the bar back up at the same rate, from 0.33 to 0.34 in one frame.
		Assert.Equal (0.34f, general.healthSprite.fillAmount, 0.011f);
	}

	[Fact]
	public void CarDrivesStandsWhenFrozenAndTakesHitsFromTrafficOnly () {
		Race (1);
		var car = general.car1;
		float z = car.transform.position.z;
		Run (2);
		// Movement is per frame, not per second: two 0.1 s frames add exactly 2 at speed 1.
		Assert.Equal (z + 2f, car.transform.position.z, 0.001f);
		Time.timeScale = 0f;
		Run (2);
		Assert.Equal (z + 2f, car.transform.position.z, 0.001f);
		var traffic = Traffic ();
		var other = new GameObject ("wall").AddComponent<Collider> ();
		// An untagged collider neither costs health nor counts as a close call.
		Crash (car, other.gameObject);
		car.SendMessage ("OnTriggerEnter", other);
		Assert.Equal (3, General.carhealth);
		Assert.Equal (0, General.closeCalls);
		Crash (car, traffic);
		car.SendMessage ("OnTriggerEnter", traffic.GetComponent<Collider> ());
		Assert.Equal (2, General.carhealth);
		Assert.Same (traffic, General.collisioncar);
		Assert.Equal (1, General.closeCalls);
	}

	[Theory]
	[InlineData (true, true, "Unity Ads")]
	[InlineData (false, true, "Heyzap")]
	[InlineData (false, false, "AppLovin")]
	public void PauseShowsOneInterstitialFreezesAndResumeUndoesIt (bool unity, bool heyzap, string shown) {
		Race (1);
		// The cases check the order of preference: the first ready source shows, and exactly one
		// interstitial line is printed.
		UnityEngine.Advertisements.Advertisement.ready = unity;
		Heyzap.HZInterstitialAd.available = heyzap;
		general.PauseButton ();
		Assert.Single (output.ToString ().Split ('\n'), l => l.Contains ("show interstitial"));
		Assert.Contains (shown + ": show interstitial", output.ToString ());
		Assert.Equal (0f, Time.timeScale);
		Assert.False (general.controlspanel.activeSelf);
		Assert.True (general.pausepanel.activeSelf);
		Assert.True (General.pausegame);
		general.ResumeGameButton ();
		Assert.Equal (1f, Time.timeScale);
		Assert.True (general.controlspanel.activeSelf);
		Assert.False (general.pausepanel.activeSelf);
		Assert.False (General.pausegame);
		general.PauseButton ();
		// Playgamebutton resumes the game just as ResumeGameButton does.
		general.Playgamebutton ();
		Assert.Equal (1f, Time.timeScale);
		Assert.False (General.pausegame);
	}

	[Fact]
	public void EscapeFadesTheQuitPanelInOnFrozenTimeNoFadesItOutYesQuits () {
		Race (1);
		// With the back press taken, the back-button behaviour does not quit, so only General's
		// quit panel reacts to Escape.
		StartApp.StartAppWrapper.takesBackPress = true;
		var fade = general.quitgamepanel.GetComponent<TweenAlpha> ();
		Input.Press (KeyCode.Escape);
		// The key-down frame starts the fade; on unscaled time it gains 0.2 a frame, so five
		// frames reach 1 even though time is frozen.
		Run (5);
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (1f, fade.value, 0.001f);
		general.QuitGameNo ();
		Assert.Equal (1f, Time.timeScale);
		// QuitGameNo plays the fade backwards, and five more frames bring it to 0.
		Run (5);
		Assert.Equal (0f, fade.value, 0.001f);
		Assert.DoesNotContain ("Application.Quit", output.ToString ());
		general.QuitGameYes ();
		Assert.Contains ("Application.Quit", output.ToString ());
	}

	[Theory]
	[InlineData ("RestartLevelButton", 2, 100)]
	[InlineData ("GameOverRestartButton", 2, 0)]
	[InlineData ("GameOverMainMenu", 1, 0)]
	[InlineData ("MainMenuButton", 1, 100)]
	[InlineData ("Backtomain", 5, 100)]
	[InlineData ("ContinueCrossButton", 2, 100)]
	public void LeavingBanksPointsAsEachButtonSaysAndLoadsItsLevel (string button, int level, int banked) {
		Race (1);
		Time.timeScale = 0f;
		// With time frozen, one frame lets the HUD read 100 points from this position before the
		// button is pressed.
		general.car1.transform.position = new Vector3 (0f, 0f, 100f);
		Run (1);
		// Calls the public button method named in the case, so one test covers each button's level
		// and whether it saves the points.
		typeof (General).GetMethod (button).Invoke (general, null);
		Assert.Equal (banked, PlayerPrefs.GetInt ("POINTS"));
		Assert.Equal (level, Application.loadedLevel);
	}

	[Fact]
	public void MainMenuGoesThroughTheLoadingSceneToLevelZero () {
		Race (1);
		general.MainMenuButton ();
		// Loading a level empties the scene, so a new LoadingScript object plays the loading scene
		// and loads the level set in leveltoload.
		new GameObject ("Loading").AddComponent<LoadingScript> ();
		Run (1);
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void CamerasSwitchBetweenInteriorAndChassisAndMainAndChassisCamera () {
		Race (1);
		var views = general.car1.GetComponent<PlayerCar> ();
		general.ChangeCamera ();
		Assert.Equal (new[] { true, true, false }, new[] { views.interior.activeSelf, views.interiorCamera.activeSelf, views.chasis.activeSelf });
		general.ChangeCamera ();
		Assert.Equal (new[] { false, false, true }, new[] { views.interior.activeSelf, views.interiorCamera.activeSelf, views.chasis.activeSelf });
		general.CameraChange ();
		Assert.False (general.mainCamera.activeSelf);
		Assert.True (views.chasisCamera.activeSelf);
		general.CameraChange ();
		Assert.True (general.mainCamera.activeSelf);
		Assert.False (views.chasisCamera.activeSelf);
	}

	/// <summary>
	/// Each button prints one OpenURL line; the patterns check only the form of the two addresses,
	/// not their ids.
	/// </summary>
	[Fact]
	public void StoreButtonsOpenTheirUrls () {
		Race (1);
		general.CrazyBikeTrafficRacing ();
		general.ChartboostMoreGames ();
		Assert.Matches (@"Application.OpenURL https://play\.google\.com/store/apps/details\?id=\S+\n", output.ToString ());
		Assert.Matches (@"Application.OpenURL https://play\.google\.com/store/apps/developer\?id=\S+\n", output.ToString ());
	}

	/// <summary>
	/// Speed decides the spawn interval: 0.5 gives 3, 1 gives 1, 1.5 gives 0.8 and 2.5 gives 0.5;
	/// traffic appears 200 ahead and the truck 300 ahead.
	/// </summary>
	[Theory]
	[InlineData (0.5f, 3f)]
	[InlineData (1.5f, 0.8f)]
	[InlineData (1f, 1f)]
	[InlineData (2.5f, 0.5f)]
	public void TrafficComesAheadAtAnIntervalSetBySpeedWithATruck (float speed, float interval) {
		Race (1);
		var spawner = Find<TrafficSpawning> ();
		general.car1.GetComponent<PlayerControls> ().speed = speed;
		// Timers at 0 make both spawns happen in the next frame.
		spawner.timer = 0f;
		spawner.trucktimer = 0f;
		Run (1);
		Assert.Equal (interval, spawner.timer);
		Assert.Equal (spawner.zValue + 200f, GameObject.FindGameObjectWithTag ("TrafficCars").transform.position.z);
		Assert.Equal (3f, spawner.trucktimer);
		Assert.Equal (spawner.zValue + 300f, Find<TrucksMovement> ().transform.position.z);
	}

	[Fact]
	public void HealthCoinComesOnlyBelowFullHealthAndRearTrafficOnlyBelowHalfSpeed () {
		Race (1);
		var spawner = Find<TrafficSpawning> ();
		var controls = general.car1.GetComponent<PlayerControls> ();
		// 0.05 runs out within one 0.1 s frame, so both spawners get their chance in that frame.
		spawner.timerhealth = spawner.othertimer = 0.05f;
		controls.speed = 0.5f;
		Run (1);
		// At full health and speed 0.5, neither the coin nor the rear traffic appears.
		Assert.Null (GameObject.FindGameObjectWithTag ("TrafficCars"));
		Assert.DoesNotContain (GameObject.scene, g => g.GetComponent<HealthPicked> () != null);
		General.carhealth = 2;
		// Below 0.5 speed, traffic comes 20 behind; below full health, the coin comes 250 ahead
		// and its timer restarts at 10.
		controls.speed = 0.4f;
		Run (1);
		Assert.Equal (spawner.zValue - 20f, GameObject.FindGameObjectWithTag ("TrafficCars").transform.position.z);
		Assert.Equal (spawner.zValue + 250f, Find<HealthPicked> ().transform.position.z);
		Assert.Equal (10f, spawner.timerhealth);
	}

	[Fact]
	public void HealthCoinMovesSpinsAndGivesThePlayerOneHealth () {
		Race (1);
		General.carhealth = 2;
		Find<TrafficSpawning> ().timerhealth = 0f;
		Run (1);
		var coin = Find<HealthPicked> ().gameObject;
		float z = coin.transform.position.z;
		Run (1);
		Assert.Equal (z + 1f, coin.transform.position.z, 0.001f);
		// Both frames turn the coin by 5 degrees about z; sin(5π/360) is the z part of the
		// quaternion for a 5-degree turn.
		Assert.Equal (MathF.Sin (5f * MathF.PI / 360f), coin.transform.rotation.z, 0.001f);
		// Only the player's collider gives health and removes the coin; a traffic collider changes
		// nothing.
		coin.SendMessage ("OnTriggerEnter", Traffic ().GetComponent<Collider> ());
		Assert.Equal (2, General.carhealth);
		coin.SendMessage ("OnTriggerEnter", general.car1.GetComponent<Collider> ());
		Assert.Equal (3, General.carhealth);
		Assert.DoesNotContain (coin, GameObject.scene);
	}

	[Fact]
	public void TruckMovesForwardAndRemovesTrafficItHits () {
		Race (1);
		Find<TrafficSpawning> ().trucktimer = 0f;
		Run (1);
		var truck = Find<TrucksMovement> ().gameObject;
		float z = truck.transform.position.z;
		Run (1);
		// The truck moves 0.8 units per frame.
		Assert.Equal (z + 0.8f, truck.transform.position.z, 0.001f);
		var traffic = Traffic ();
		// Hitting the player leaves the car in the scene, while a hit on a TrafficCars object
		// destroys it.
		Crash (truck, general.car1);
		Crash (truck, traffic);
		Assert.Contains (general.car1, GameObject.scene);
		Assert.DoesNotContain (traffic, GameObject.scene);
	}

	[Fact]
	public void HornPlaysWhenThePlayerEntersATrafficCarsTrigger () {
		Race (1);
		Find<TrafficSpawning> ().timer = 0f;
		Run (2);
		var traffic = GameObject.FindGameObjectWithTag ("TrafficCars");
		// The horn ignores any collider that is not the player's.
		traffic.SendMessage ("OnTriggerEnter", Traffic ().GetComponent<Collider> ());
		Assert.DoesNotContain ("AudioSource.Play", output.ToString ());
		traffic.SendMessage ("OnTriggerEnter", general.car1.GetComponent<Collider> ());
		Assert.Contains ("AudioSource.Play Horn", output.ToString ());
	}

	[Fact]
	public void MainCameraKeepsBehindTheCarAndTheFollowCameraEasesAfterIt () {
		Race (3);
		// Speed 0 keeps car3 at z 100, so the main camera's offset can be read directly.
		general.car3.GetComponent<PlayerControls> ().speed = 0f;
		general.car3.transform.position = new Vector3 (0f, 0f, 100f);
		general.mainCamera.transform.position = new Vector3 (1f, 2f, 0f);
		var follow = Find<cameraFollow> ().transform;
		follow.position = new Vector3 (1f, 2f, 0f);
		Run (1, 0.02f);
		// The main camera keeps 17 units behind the car and keeps its own x and y.
		Assert.Equal (83f, general.mainCamera.transform.position.z);
		Assert.Equal (new[] { 1f, 2f }, new[] { general.mainCamera.transform.position.x, general.mainCamera.transform.position.y });
		// In a 0.02 s frame the follow camera covers 0.3 of the gap to the main camera: 83 × 0.3 =
		// 24.9.
		Assert.Equal (83f * 0.3f, follow.position.z, 0.01f);
	}

	[Fact]
	public void WheelsSpinMinusThirtyDegreesAFrameAboutX () {
		Race (1);
		Run (1);
		var spin = Find<TyreRotations> ().transform.rotation;
		// Two frames have run (Race's and this one), so the rotation adds up to -60 degrees; the
		// quaternion holds half that angle, -30 degrees, in its sine and cosine.
		Assert.Equal (MathF.Sin (-60f * MathF.PI / 360f), spin.x, 0.001f);
		Assert.Equal (MathF.Cos (-60f * MathF.PI / 360f), spin.w, 0.001f);
	}

	[Theory]
	[InlineData (true, "AdMob: show interstitial", "AdMob: load interstitial")]
	[InlineData (false, "StartApp: show ad", "StartApp: load ad")]
	public void LoadingScreenShowsAnInterstitialThenLoadsLevelZeroAfterTwoSeconds (bool admobReady, string shown, string loaded) {
		admob.Admob.Instance ().interstitialReady = admobReady;
		// The assertions expect the load on schedule even with the time scale set to 0.
		Time.timeScale = 0f;
		new GameObject ("Loading2").AddComponent<Loading2> ();
		Run (15);
		// After 15 frames (1.5 s), exactly one show line and one load line are printed, and the
		// level has not changed.
		Assert.Equal (shown + "\n" + loaded + "\n", output.ToString ().Replace ("\r", ""));
		Assert.Equal (2, Application.loadedLevel);
		Run (6);
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void BackButtonQuitsOnEscapeUpUnlessStartAppTakesIt () {
		new GameObject ("StartAppBackPlugin").AddComponent<StartAppBackPlugin> ();
		Run (1);
		Assert.Contains ("StartApp: load ad", output.ToString ());
		StartApp.StartAppWrapper.takesBackPress = true;
		Input.Press (KeyCode.Escape);
		// Key-up comes two frames after the press; since the back press is taken, nothing quits.
		Run (2);
		Assert.DoesNotContain ("Application.Quit", output.ToString ());
		StartApp.StartAppWrapper.takesBackPress = false;
		Input.Press (KeyCode.Escape);
		// The first frame after the press is only key-down; the quit follows on the key-up frame.
		Run (1);
		Assert.DoesNotContain ("Application.Quit", output.ToString ());
		Run (1);
		Assert.Contains ("Application.Quit", output.ToString ());
	}

	[Fact]
	public void VrCameraTurnsOnAfterATenthOfASecond () {
		var camera = new GameObject ("VR Camera");
		camera.SetActive (false);
		Time.timeScale = 0f;
		new GameObject ("VR").AddComponent<VR_Stat_Delay> ().Vr_Cam = camera;
		// 0.05 s is not enough; the total of 0.11 s passes 0.1 even though the time scale is 0.
		Run (1, 0.05f);
		Assert.False (camera.activeSelf);
		Run (1, 0.06f);
		Assert.True (camera.activeSelf);
	}

	[Fact]
	public void ExperienceAdIsCalledTwoSecondsAfterStart () {
		var ads = new GameObject ("ads").AddComponent<CallAdManager> ();
		new GameObject ("experience").AddComponent<experianceAds> ().myObj = ads;
		// 19 frames of 0.1 s total 1.9 s, just short of the delay; three more pass 2 s, and
		// exactly one call follows.
		Run (19);
		Assert.DoesNotContain ("CallAdManager", output.ToString ());
		Run (3);
		Assert.Single (output.ToString ().Split ('\n'), l => l.StartsWith ("CallAdManager: 3D video ad on ads"));
	}
}
