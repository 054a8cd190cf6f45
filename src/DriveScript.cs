using UnityEngine;

[System.Serializable]
public class DriveScript : MonoBehaviour
{
public float gasInput;
public bool brakeInput;
public WheelCollider RearLeftWheel;
public WheelCollider RearRightWheel;
public float torque = 50;

void FixedUpdate () {
	// gasInput is +1 forward, -1 reverse, 0 off.
	RearLeftWheel.motorTorque = gasInput * torque;
	RearRightWheel.motorTorque = gasInput * torque;
}
}
