using UnityEngine;

[System.Serializable]
public class controlScript : MonoBehaviour
{
public Camera mainCamera;
public DriveScript vehicle;
public WheelCollider FrontLeftWheel;
public WheelCollider FrontRightWheel;
public bool allCarsLoaded;
public GameObject cameraBtnSwitch;

void Update () {
	// The pedals drive whichever vehicle the trailer hands over.
	touchInput pedals = GetComponent<touchInput>();
	pedals.bus = vehicle;
	pedals.FrontLeftWheel = FrontLeftWheel;
	pedals.FrontRightWheel = FrontRightWheel;
}

public void fireFailed () {
	vehicle.gasInput = 0;
	vehicle.enabled = false;
}
}
