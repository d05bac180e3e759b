using UnityEngine;

public class LoadingScript : MonoBehaviour {
	// Set before the loading scene (level 1) is loaded; Start then loads it.
	public static int leveltoload;

	// Use this for initialization
	void Start () {
		Application.LoadLevel (leveltoload);
	}
}
