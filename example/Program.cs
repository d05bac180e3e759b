/*
 * Builds a race scene in code and plays it from the command line at 60 frames a second.
 * BuildRaceScene creates the General object with five cars, the cameras, the panels and labels,
 * one ad object per car, the horn and a traffic spawner whose prefabs stay outside the scene. Main
 * picks the car from the first argument, runs Engine.Frame in a loop, and sends the trigger and
 * collision messages that a physics engine would raise at fixed frames. Once a second it prints
 * the HUD labels, and when a level load empties the scene it prints the game-over labels and the
 * saved POINTS.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does what Unity would, loading the race scene, running its frames and reporting what
/// the physics engine would. Usage: dotnet run --project example -- CAR (1 to 5).
/// </summary>
public static class Program {

	/// <summary>
	/// Creates an object that is already in the scene. A null parent leaves it at the root;
	/// otherwise it inherits the parent's activity, so a child of a hidden car is not active in the
	/// hierarchy.
	/// </summary>
	static GameObject Child (string name, GameObject parent, bool active) {
		var child = new GameObject (name);
		child.transform.parent = parent?.transform;
		child.SetActive (active);
		return child;
	}

	/// <summary>
	/// Passing false keeps the prefab out of GameObject.scene, so Engine.Frame never runs its
	/// behaviours and FindGameObjectWithTag never returns it; only the copies that Instantiate
	/// makes are live.
	/// </summary>
	static GameObject Prefab (string name, string tag) {
		var prefab = new GameObject (name, false) { tag = tag };
		// Instantiate copies every component, so each spawned copy carries this collider for
		// trigger and collision messages.
		prefab.AddComponent<Collider> ();
		return prefab;
	}

	/// <summary>
	/// Builds the race scene as the scene file would hold it: car1 active and selected, the others
	/// hidden until General.Start shows the chosen one.
	/// </summary>
	public static General BuildRaceScene () {
		var general = new GameObject ("General").AddComponent<General> ();
		var cars = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			var car = cars[i] = new GameObject ("car" + (i + 1)) { tag = "Player" };
			// Only car1 starts active, so until Start picks another car, only car1's wheels and
			// behaviours run.
			car.SetActive (i == 0);
			car.AddComponent<Collider> ();
			// Translate scales this by Time.timeScale and not by frame time, so the car moves 1
			// unit per frame: 60 units a second here, and none while the game is paused.
			car.AddComponent<PlayerControls> ().speed = 1f;
			var views = car.AddComponent<PlayerCar> ();
			// The interior views start hidden and the chassis shown; ChangeCamera swaps these two
			// states and CameraChange swaps the main camera with chasisCamera.
			views.interior = Child ("interior", car, false);
			views.interiorCamera = Child ("interiorCamera", car, false);
			views.chasis = Child ("chasis", car, true);
			views.chasisCamera = Child ("chasisCamera", car, false);
			for (int w = 0; w < 4; w++)
			{
				// Each car gets four wheels with their own TyreRotations; wheels under a hidden
				// car are skipped by Engine.Frame.
				Child ("wheel", car, true).AddComponent<TyreRotations> ();
			}
		}
		general.car1 = general.selectedcar = cars[0];
		general.car2 = cars[1];
		general.car3 = cars[2];
		general.car4 = cars[3];
		general.car5 = cars[4];

		general.mainCamera = new GameObject ("Main Camera");
		var view = general.mainCamera.AddComponent<MainCameraScript> ();
		view.car1 = cars[0];
		view.car2 = cars[1];
		view.car3 = cars[2];
		view.car4 = cars[3];
		view.car5 = cars[4];
		new GameObject ("Follow Camera").AddComponent<cameraFollow> ().target = general.mainCamera;

		general.controlspanel = new GameObject ("controlspanel");
		// With a null parent both panels sit at the root, so only their own activity flag decides
		// whether they show.
		general.pausepanel = Child ("pausepanel", null, false);
		general.gameoverpanel = Child ("gameoverpanel", null, false);
		general.quitgamepanel = new GameObject ("quitgamepanel");
		var fade = general.quitgamepanel.AddComponent<TweenAlpha> ();
		fade.from = 0f;
		// With to left at 1 and 0.5 seconds of unscaled time, a 0.1 s frame moves the fade by 0.2.
		fade.duration = 0.5f;
		general.healthSprite = general.controlspanel.AddComponent<Image> ();
		general.levelpointsLabel = Child ("levelpointsLabel", general.controlspanel, true).AddComponent<Text> ();
		general.distanceCoveredLabel = Child ("distanceCoveredLabel", general.controlspanel, true).AddComponent<Text> ();
		general.speedLabel = Child ("speedLabel", general.controlspanel, true).AddComponent<Text> ();
		general.distancelabel = Child ("distancelabel", general.gameoverpanel, true).AddComponent<Text> ();
		general.pointslabel = Child ("pointslabel", general.gameoverpanel, true).AddComponent<Text> ();
		var ads = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			(ads[i] = new GameObject ("vsad" + (i + 1))).AddComponent<CallAdManager> ();
		}
		general.vsad1 = ads[0];
		general.vsad2 = ads[1];
		general.vsad3 = ads[2];
		general.vsad4 = ads[3];
		general.vsad5 = ads[4];

		new GameObject ("Horn") { tag = "Horn" }.AddComponent<AudioSource> ();
		new GameObject ("StartAppBackPlugin").AddComponent<StartAppBackPlugin> ();

		var traffic = new GameObject ("TrafficSpawning").AddComponent<TrafficSpawning> ();
		traffic.xarray = new[] { -3f, 0f, 3f };
		traffic.trafficCarsArray = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			(traffic.trafficCarsArray[i] = Prefab ("traffic" + (i + 1), "TrafficCars")).AddComponent<HornBlow> ();
		}
		traffic.trucks = new[] { Prefab ("truck", "Untagged") };
		traffic.trucks[0].AddComponent<TrucksMovement> ();
		traffic.healthcoin = Prefab ("healthcoin", "Untagged");
		traffic.healthcoin.AddComponent<HealthPicked> ();
		traffic.healthcoin.AddComponent<HealthPickupRotation> ();
		traffic.car1 = cars[0];
		traffic.car2 = cars[1];
		traffic.car3 = cars[2];
		traffic.car4 = cars[3];
		traffic.car5 = cars[4];
		return general;
	}

	static void Main (string[] args) {
		// args[0] must hold an integer; with no argument or a non-number, Parse or the index
		// throws before any scene exists.
		MainMenu.selectedcar = int.Parse (args[0]);
		var general = BuildRaceScene ();
		// Runs at 60 frames a second until the level reloads and the scene is unloaded.
		for (int frame = 1; GameObject.scene.Count > 0; frame++)
		{
			Engine.Frame (1f / 60f);
			// Read again every frame because General.Start may swap the selected car on the first
			// frame.
			var car = general.selectedcar;
			// Returns the first active spawned traffic car in scene order; prefabs are never
			// found.
			var traffic = GameObject.FindGameObjectWithTag ("TrafficCars");
			// What the physics engine would report: the car passes one traffic car's trigger at
			// 9 s, then crashes into traffic once a second from 10 s until health is gone.
			if (frame == 540)
			{
				// Both messages are needed: the traffic car's behaviours react to the player's
				// collider, and PlayerControls counts a close call.
				traffic.SendMessage ("OnTriggerEnter", car.GetComponent<Collider> ());
				car.SendMessage ("OnTriggerEnter", traffic.GetComponent<Collider> ());
			}
			// Start sets health to 3, so crashes land at frames 600, 660 and 720 (10, 11 and 12
			// s), and the third one empties health.
			if (frame >= 600 && frame % 60 == 0 && General.carhealth > 0)
			{
				car.SendMessage ("OnCollisionEnter", new Collision { gameObject = traffic });
			}
			if (frame % 60 == 0)
			{
				Console.WriteLine ("{0,2} s  points {1}  distance {2} km  speed {3}  health {4:0.00}", frame / 60, general.levelpointsLabel.text,
					general.distanceCoveredLabel.text, general.speedLabel.text, general.healthSprite.fillAmount);
			}
		}
		Console.WriteLine ("Game over: " + general.distancelabel.text + ", " + general.pointslabel.text);
		Console.WriteLine ("Saved POINTS total: " + PlayerPrefs.GetInt ("POINTS"));
	}
}
