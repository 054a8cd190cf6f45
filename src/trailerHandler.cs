/*
 * Runs the trailer-loading sequence. Once car 1 is parked on the trailer, control passes to car 2;
 * once car 2 is parked too, control passes to the tractor. Both cars are then stripped of physics
 * and driving components and parented to the trailer, and the trailer itself gets a Rigidbody. The
 * trailer's back section then rotates until its x rotation component reaches zero. After that, the
 * GUI is told all cars are loaded and this component removes itself. The parked flags are set by
 * the carTrigger scripts, and the switched flags make each hand-over run only once.
 */
using UnityEngine;

[System.Serializable]
public class trailerHandler : MonoBehaviour
{
/// <summary>
/// Set by carTrigger1; switchedcar1 records that the car 1 hand-over in Update has already run.
/// </summary>
public bool car1Parked;
public bool switchedcar1;
/// <summary>
/// Set by carTrigger2; switchedcar2 records that the car 2 hand-over in Update has already run.
/// </summary>
public bool car2Parked;
public bool switchedcar2;
public controlScript controlGui;
public UIMiniMapOnGUI miniMap;
public GameObject car1;
public GameObject car1MainCam;
private GameObject car1WheelC;
private GameObject car1MidPoint;
private GameObject car1Exhaust;
private GameObject car1FlM;
private GameObject car1FrM;
private GameObject car1RlM;
private GameObject car1RrM;

public GameObject car2;
public GameObject car2MainCam;
public GameObject car2MidPoint;
public WheelCollider car2Fl;
public WheelCollider car2Fr;
private GameObject car2WheelC;
private GameObject car2Exhaust;
private GameObject car2FlM;
private GameObject car2FrM;
private GameObject car2RlM;
private GameObject car2RrM;

public GameObject tractor3;
public GameObject tractor3MainCam;
public GameObject tractor3HeadCam;
public WheelCollider tractor3Fl;
public WheelCollider tractor3Fr;
private GameObject tractor3FlM;
private GameObject tractor3FrM;
private GameObject tractor3RlM;
private GameObject tractor3RrM;
private GameObject tractor3CollFl;
private GameObject tractor3CollFr;
private GameObject tractor3steerParent;
public GameObject trailerWheelColls;
public GameObject trailerBack;
public Camera trailerBackCam;
/// <summary>
/// Becomes true once the back section's x rotation component reaches zero; from then on Update
/// performs the final step.
/// </summary>
public bool backUp = false;
private GameObject trailerColls;
private GameObject trailerWheelsFl;
private GameObject trailerWheelsFr;
private GameObject trailerWheelsRl;
private GameObject trailerWheelsRl2;
private GameObject trailerWheelsRr;
private GameObject trailerWheelsRr2;
private GameObject CoMTr;

/// <summary>
/// Looks up scene objects by path once. GameObject.Find returns only active objects, so each path
/// must exist and be active when Start runs, or the later GetComponent calls in Update will throw
/// on null.
/// </summary>
void Start () {

car1WheelC = GameObject.Find("Car1/WheelColliders");
car1MidPoint = GameObject.Find("Car1/midPoint");
car1Exhaust = GameObject.Find("Car1/Exhaust1");
car1FlM = GameObject.Find("Car1/Wheels/Fl");
car1FrM = GameObject.Find("Car1/Wheels/Fr");
car1RlM = GameObject.Find("Car1/Wheels/Rl");
car1RrM = GameObject.Find("Car1/Wheels/Rr");

car2WheelC = GameObject.Find("Car2/WheelColliders");
car2Exhaust = GameObject.Find("Car2/Exhaust2");
car2FlM = GameObject.Find("Car2/Wheels/Fl");
car2FrM = GameObject.Find("Car2/Wheels/Fr");
car2RlM = GameObject.Find("Car2/Wheels/Rl");
car2RrM = GameObject.Find("Car2/Wheels/Rr");

tractor3FlM = GameObject.Find("Tractor/Wheels/Fl");
tractor3FrM = GameObject.Find("Tractor/Wheels/Fr");
tractor3RlM = GameObject.Find("Tractor/Wheels/Rl");
tractor3RrM = GameObject.Find("Tractor/Wheels/Rr");
tractor3CollFl = GameObject.Find("Tractor/Wheels/CollFl");
tractor3CollFr = GameObject.Find("Tractor/Wheels/CollFr"); 
tractor3steerParent = GameObject.Find("Tractor/Body/steerParent");

trailerColls = GameObject.Find("TrailerColls");
trailerWheelsFl = GameObject.Find("Trailer/Wheels/Fl");
trailerWheelsFr = GameObject.Find("Trailer/Wheels/Fr");
trailerWheelsRl = GameObject.Find("Trailer/Wheels/Rl");
trailerWheelsRl2 = GameObject.Find("Trailer/Wheels/Rl2");
trailerWheelsRr = GameObject.Find("Trailer/Wheels/Rr");
trailerWheelsRr2 = GameObject.Find("Trailer/Wheels/Rr2");
CoMTr = GameObject.Find("Trailer/CoMTr");
}
void Update () {
	// First hand-over. The camera, minimap target and GUI vehicle references move to car 2, and
	// car 2's driving, map and wheel scripts are enabled. Car 1 loses its exhaust, wheel scripts,
	// wheel colliders, Rigidbody and driving components.
	if(car1Parked && !switchedcar1){
	
		car1MainCam.SetActive(false);
		car2MainCam.SetActive(true);
		
		controlGui.mainCamera = car2MainCam.camera;
		miniMap.target = car2.transform;
	
		car2MidPoint.SetActive(true);
		car2.GetComponent<DriveScript>().enabled = true;
			
		car2.GetComponent<NJGMapItem>().enabled = true;
		// controlGui's vehicle and front wheel references now point at car 2; the brake steps
		// further down act through these same references.
		controlGui.vehicle = car2.GetComponent<DriveScript>();
		controlGui.FrontLeftWheel = car2Fl;
		controlGui.FrontRightWheel = car2Fr;
			
		car2FrM.GetComponent<WheelAlignmentScript>().enabled = true;
		car2FlM.GetComponent<WheelAlignmentScript>().enabled = true;
		car2RlM.GetComponent<WheelAlignmentScript>().enabled = true;
		car2RrM.GetComponent<WheelAlignmentScript>().enabled = true;
			
		Destroy(car1Exhaust);
		Destroy(car1FrM.GetComponent<WheelAlignmentScript>());
		Destroy(car1RrM.GetComponent<WheelAlignmentScript>());
		Destroy(car1FlM.GetComponent<WheelAlignmentScript>());
		Destroy(car1RlM.GetComponent<WheelAlignmentScript>());
		Destroy(car1WheelC);
		Destroy(car1.GetComponent<Rigidbody>());
		Destroy(car1.GetComponent<DriveScript>());
		Destroy(car1MainCam);
		Destroy(car1MidPoint);
		Destroy(car1.GetComponent<NJGMapItem>());
		Destroy(car1.GetComponent<TrafficSystemVehicle>());
		
		// Parenting car 1 to the trailer makes it follow the trailer's transform from now on.
		car1.isStatic = true;
		car1.transform.parent = gameObject.transform;
		switchedcar1 = true;
	}
	// Also requires switchedcar1, so if car 2 parks before car 1, its hand-over waits until the
	// car 1 hand-over has finished.
	if(car2Parked && !switchedcar2 && car1Parked && switchedcar1){
	
		car2MainCam.SetActive(false);
		tractor3MainCam.SetActive(true);
		
		controlGui.mainCamera = tractor3MainCam.camera;
		miniMap.target = tractor3.transform;
		
		tractor3.GetComponent<DriveScript>().enabled = true;
		controlGui.vehicle = tractor3.GetComponent<DriveScript>();
		tractor3.GetComponent<NJGMapItem>().enabled = true;
		controlGui.FrontLeftWheel = tractor3Fl;
		controlGui.FrontRightWheel = tractor3Fr;
		
		tractor3FlM.GetComponent<WheelAlignmentScript>().enabled = true;
		tractor3FrM.GetComponent<WheelAlignmentScript>().enabled = true;
		tractor3RlM.GetComponent<WheelAlignmentScript>().enabled = true;
		tractor3RrM.GetComponent<WheelAlignmentScript>().enabled = true;
		tractor3CollFl.GetComponent<wheelBoardAlignment>().enabled = true;
		tractor3CollFr.GetComponent<wheelBoardAlignment>().enabled = true;
		tractor3steerParent.GetComponent<cabSteering>().enabled = true;
		
		Destroy(car2Exhaust);
		Destroy(car2FlM.GetComponent<WheelAlignmentScript>());
		Destroy(car2FrM.GetComponent<WheelAlignmentScript>());
		Destroy(car2RlM.GetComponent<WheelAlignmentScript>());
		Destroy(car2RrM.GetComponent<WheelAlignmentScript>());
		Destroy(car2WheelC);
		Destroy(car2.GetComponent<Rigidbody>());
		Destroy(car2.GetComponent<DriveScript>());
		Destroy(car2MainCam);
		Destroy(car2MidPoint);
		
		Destroy(car2.GetComponent<NJGMapItem>());
		Destroy(car2.GetComponent<TrafficSystemVehicle>());
	
		car2.isStatic = true;
		car2.transform.parent = gameObject.transform;
		
		// With both cars attached, the TrailerColls object is removed. The trailer then gets a
		// Rigidbody of mass 1000 whose center of mass is the CoMTr marker's local position.
		Destroy(trailerColls);
		gameObject.AddComponent<Rigidbody>();
		gameObject.GetComponent<Rigidbody>().mass = 1000;
		gameObject.GetComponent<Rigidbody>().centerOfMass = CoMTr.transform.localPosition;
		
		trailerWheelColls.SetActive(true);
		trailerWheelsFl.GetComponent<trailerWheelAlignment>().enabled = true;
		trailerWheelsFr.GetComponent<trailerWheelAlignment>().enabled = true;
		trailerWheelsRl.GetComponent<trailerWheelAlignment>().enabled = true;
		trailerWheelsRr.GetComponent<trailerWheelAlignment>().enabled = true;
		trailerWheelsRl2.GetComponent<trailerWheelAlignment>().enabled = true;
		trailerWheelsRr2.GetComponent<trailerWheelAlignment>().enabled = true;
		
		// The added hitSomething makes any trailer collision with an object not tagged noHit call
		// fireFailed on the GUI.
		gameObject.AddComponent<hitSomething>();
		gameObject.GetComponent<hitSomething>().guiController = controlGui;
		
		switchedcar2 = true;
	}
	// Runs every frame after the second hand-over until backUp is set. The view switches to the
	// trailer's rear camera, and the wheels now held in controlGui (the tractor's front wheels)
	// are held with a brake torque of 1000.
	if(switchedcar2 && !backUp){
		tractor3MainCam.SetActive(false);
		tractor3HeadCam.SetActive(false);
		trailerBackCam.gameObject.SetActive(true);
		controlGui.FrontLeftWheel.brakeTorque = 1000;
		controlGui.FrontRightWheel.brakeTorque = 1000;
		
		if(!backUp){
			// The quaternion's x component is raised by 0.4 per second while it is negative. For
			// example, starting from -0.2 at 60 frames per second, the step is about 0.0067 per
			// frame, so it takes about 30 frames to reach 0 and set backUp.
			if(trailerBack.transform.localRotation.x < 0){
				Quaternion backRotation = trailerBack.transform.localRotation;
				backRotation.x += Time.deltaTime * .4f;
				trailerBack.transform.localRotation = backRotation;
			}
			else{
				backUp = true;
			}
		}
	}
	// Final step: the tractor camera returns and the brakes are released. The GUI is told all cars
	// are loaded, and its camera button image is enabled. The component then destroys itself, so
	// this block runs only once.
	if(backUp){
		tractor3MainCam.SetActive(true);
		tractor3HeadCam.SetActive(false);
		trailerBackCam.gameObject.SetActive(false);
		controlGui.FrontLeftWheel.brakeTorque = 0;
		controlGui.FrontRightWheel.brakeTorque = 0;
		controlGui.allCarsLoaded = true;
		controlGui.cameraBtnSwitch.GetComponent<UnityEngine.UI.Image>().enabled = true;
		Destroy(gameObject.GetComponent<trailerHandler>());
	}
}
}
