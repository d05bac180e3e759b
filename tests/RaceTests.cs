using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// The stand-ins' state is static, so each test starts from a cleared scene, a fresh PlayerPrefs
/// file, no ad ready and its own captured output.
public class RaceTests {
	StringWriter output = new StringWriter ();
	General general;

	public RaceTests () {
		Console.SetOut (output);
		PlayerPrefs.path = Path.GetTempFileName ();
		GameObject.scene.Clear ();
		Application.loadedLevel = 2;
		admob.Admob.Instance ().interstitialReady = false;
		StartApp.StartAppWrapper.takesBackPress = false;
		UnityEngine.Advertisements.Advertisement.ready = false;
		Heyzap.HZInterstitialAd.available = false;
	}

	void Race (int car) {
		MainMenu.selectedcar = car;
		general = Program.BuildRaceScene ();
		Run (1);
	}

	static void Run (int frames, float seconds = 0.1f) {
		for (int i = 0; i < frames; i++) Engine.Frame (seconds);
	}

	static T Find<T> () where T : class => GameObject.scene.Select (g => g.GetComponent<T> ()).First (c => c != null);

	static GameObject Traffic () => new GameObject ("traffic") { tag = "TrafficCars" }.AddComponent<Collider> ().gameObject;

	static void Crash (GameObject car, GameObject other) => car.SendMessage ("OnCollisionEnter", new Collision { gameObject = other });

	[Theory]
	[InlineData (1, 1)]
	[InlineData (2, 2)]
	[InlineData (3, 5)]
	[InlineData (4, 8)]
	[InlineData (5, 10)]
	public void GameOverBanksScoreOnceShowsItCallsTheAdAndReloads (int car, int multiplier) {
		PlayerPrefs.SetInt ("POINTS", 1000);
		Race (car);
		general.selectedcar.GetComponent<PlayerControls> ().speed = 0f;
		general.selectedcar.transform.position = new Vector3 (0f, 0f, 1200f);
		var traffic = Traffic ();
		for (int i = 0; i < 4; i++) general.selectedcar.SendMessage ("OnTriggerEnter", traffic.GetComponent<Collider> ());
		for (int i = 0; i < 3; i++) Crash (general.selectedcar, traffic);
		Run (20);
		Assert.Equal ("1200 METERS", general.distancelabel.text);
		Assert.Equal ((1200 * multiplier + 400) + " POINTS", general.pointslabel.text);
		Assert.Equal (1000 + 1200 * multiplier + 400, PlayerPrefs.GetInt ("POINTS"));
		Assert.Single (output.ToString ().Split ('\n'), l => l.StartsWith ("CallAdManager: 3D video ad on vsad" + car));
		Assert.True (general.gameoverpanel.activeSelf);
		Assert.NotEmpty (GameObject.scene);
		Run (12);
		Assert.Empty (GameObject.scene);
		Assert.Equal (2, Application.loadedLevel);
	}
}
