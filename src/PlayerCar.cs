using UnityEngine;

/// <summary>
/// A car's views, which General.ChangeCamera and CameraChange switch between.
/// </summary>
public class PlayerCar : MonoBehaviour {
	public GameObject interior;
	public GameObject interiorCamera;
	public GameObject chasis;
	public GameObject chasisCamera;
}
