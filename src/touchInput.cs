/*
 * Turns on-screen touch controls into drive input for the bus. Each frame it checks every touch: a
 * touch that begins or ends over the gas, brake or gear texture sets the bus's gasInput, sets the
 * front wheels' brake torque, or flips the reverse flag.
 */
using UnityEngine;

[System.Serializable]
public class touchInput : MonoBehaviour{
	
public DriveScript bus;
public bool isReverse;
public GUITexture gasPedal;
public GUITexture brakePedal;
public GUITexture transmissionControl;
public Texture2D transmissionForward;
public Texture2D transmissionReverse;
public WheelCollider FrontLeftWheel;
public WheelCollider FrontRightWheel;
		
void Start () {
	// If the bus starts with brakeInput set, both front wheels begin held with a brake torque of
	// 100.
	if(bus.brakeInput){
		FrontLeftWheel.brakeTorque = 100;
		FrontRightWheel.brakeTorque = 100;
	}
}

void Update () 
{	
	// Each touch is tested against all three controls independently, so one touch over overlapping
	// textures triggers each of them.
	for (var i = 0; i < Input.touchCount; i++) {
		if (Input.GetTouch(i).phase == TouchPhase.Began && gasPedal.HitTest( Input.GetTouch(i).position )){
			FrontLeftWheel.brakeTorque = 0;
			FrontRightWheel.brakeTorque = 0;
			// The sign of gasInput follows isReverse at the moment the press begins: 1 forward, -1
			// in reverse.
			if(!isReverse){
				bus.gasInput = 1;
			}
			else{
				bus.gasInput = -1;
			}	
		}
		
		// Lifting off the gas sets gasInput to 0 but leaves a small brake torque of 2 rather than
		// none.
		if (Input.GetTouch(i).phase == TouchPhase.Ended && gasPedal.HitTest( Input.GetTouch(i).position )){
			FrontLeftWheel.brakeTorque = 2;
			FrontRightWheel.brakeTorque = 2;
			bus.gasInput = 0;
				
		}
		
		// Pressing the brake cuts the gas and applies torque 40; releasing it sets the torque back
		// to 0.
		if (Input.GetTouch(i).phase == TouchPhase.Began && brakePedal.HitTest( Input.GetTouch(i).position )){
			bus.gasInput = 0;
			FrontLeftWheel.brakeTorque = 40;
			FrontRightWheel.brakeTorque = 40;
		}
		
		else if (Input.GetTouch(i).phase == TouchPhase.Ended && brakePedal.HitTest( Input.GetTouch(i).position )){
			FrontLeftWheel.brakeTorque = 0;
			FrontRightWheel.brakeTorque = 0;
		}	
		
		// Each new touch on the gear control toggles direction and swaps its texture. gasInput is
		// not changed here, so the new direction only applies from the next gas press.
		if (Input.GetTouch(i).phase == TouchPhase.Began && transmissionControl.HitTest( Input.GetTouch(i).position )){
			if(!isReverse){
				transmissionControl.texture = transmissionReverse;
				isReverse = true;
			}
			else{
				transmissionControl.texture = transmissionForward;
				isReverse = false;
			}
		}
			
	}    
} 
}
