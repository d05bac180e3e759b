using UnityEngine;

public class MainMenu : MonoBehaviour {
	// The car chosen in the menu, 1 to 5; General.Start shows it.
	public static int selectedcar;
}
