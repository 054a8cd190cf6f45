// The start: it does the engine's part. It builds the scene in code, with every object and inspector
// field that the scripts use, then reads commands from standard input and runs the frames.
using System;
using UnityEngine;

public class Program
{
	static void Main () {
		Scene();
		string line;
		while ((line = Console.ReadLine()) != null) {
			string answer = Run(line);
			if (answer != null) Console.WriteLine(answer);
		}
	}

	public static void Scene () {
		GameObject.scene.Clear();
		Input.touches.Clear();
		Time.deltaTime = 0.02f;
		controlScript gui = Add<controlScript>("GUI");
		touchInput pedals = Add<touchInput>("GUI");
		trailerHandler trailer = Add<trailerHandler>("Trailer");
		DriveScript car1 = Vehicle("Car1", gui, true);
		DriveScript car2 = Vehicle("Car2", gui, false);
		DriveScript tractor = Vehicle("Tractor", gui, false);
		car1.brakeInput = true;
		Add<carTrigger1>("Car1/Trigger").trailerScript = trailer;
		Add<carTrigger2>("Car2/Trigger").trailerScript = trailer;
		Add<TrafficSystemVehicle>("Car1");
		Add<TrafficSystemVehicle>("Car2");
		Make("Car1/Exhaust1");
		Make("Car2/Exhaust2");
		Make("Car1/midPoint");
		Make("Car2/midPoint").SetActive(false);
		foreach (string side in new[] { "Fl", "Fr" }) {
			wheelBoardAlignment board = Add<wheelBoardAlignment>("Tractor/Wheels/Coll" + side);
			board.CorrespondingCollider = Wheel("Tractor", side);
			board.enabled = false;
		}
		cabSteering cab = Add<cabSteering>("Tractor/Body/steerParent");
		cab.CorrespondingCollider = Wheel("Tractor", "Fl");
		cab.enabled = false;
		Add<Camera>("Tractor/HeadCam").gameObject.SetActive(false);

		gui.vehicle = pedals.bus = car1;
		gui.FrontLeftWheel = pedals.FrontLeftWheel = Wheel("Car1", "Fl");
		gui.FrontRightWheel = pedals.FrontRightWheel = Wheel("Car1", "Fr");
		gui.mainCamera = Make("Car1/MainCam").camera;
		gui.cameraBtnSwitch = Make("GUI/CameraBtn");
		Add<UnityEngine.UI.Image>("GUI/CameraBtn").enabled = false;
		pedals.gasPedal = Pedal("Gas", 0);
		pedals.brakePedal = Pedal("Brake", 100);
		pedals.transmissionControl = Pedal("Gear", 200);
		pedals.transmissionForward = new Texture2D { name = "forward" };
		pedals.transmissionReverse = new Texture2D { name = "reverse" };
		pedals.transmissionControl.texture = pedals.transmissionForward;
		Add<UIMiniMapOnGUI>("MiniMap").target = Make("Car1").transform;

		trailer.controlGui = gui;
		trailer.miniMap = Make("MiniMap").GetComponent<UIMiniMapOnGUI>();
		trailer.car1 = Make("Car1");
		trailer.car1MainCam = Make("Car1/MainCam");
		trailer.car2 = Make("Car2");
		trailer.car2MainCam = Make("Car2/MainCam");
		trailer.car2MidPoint = Make("Car2/midPoint");
		trailer.car2Fl = Wheel("Car2", "Fl");
		trailer.car2Fr = Wheel("Car2", "Fr");
		trailer.tractor3 = Make("Tractor");
		trailer.tractor3MainCam = Make("Tractor/MainCam");
		trailer.tractor3HeadCam = Make("Tractor/HeadCam");
		trailer.tractor3Fl = Wheel("Tractor", "Fl");
		trailer.tractor3Fr = Wheel("Tractor", "Fr");
		trailer.trailerBack = Make("Trailer/Back");
		trailer.trailerBack.transform.localRotation = new Quaternion(-0.2f, 0, 0, 0.98f);
		trailer.trailerBackCam = Add<Camera>("Trailer/BackCam");
		trailer.trailerBackCam.gameObject.SetActive(false);
		Make("Trailer/CoMTr").transform.localPosition = new Vector3(0, 0.5f, -2);
		Make("TrailerColls");
		foreach (string side in new[] { "Fl", "Fr", "Rl", "Rl2", "Rr", "Rr2" }) {
			trailerWheelAlignment wheel = Add<trailerWheelAlignment>("Trailer/Wheels/" + side);
			wheel.CorrespondingCollider = Add<WheelCollider>("Trailer/WheelColls/" + side);
			wheel.enabled = false;
		}
		trailer.trailerWheelColls = Make("Trailer/WheelColls");
		trailer.trailerWheelColls.SetActive(false);
	}

	// A car or the tractor: Car1 drives at start, the others wait with their scripts off and cameras inactive.
	static DriveScript Vehicle (string name, controlScript gui, bool driven) {
		Add<Rigidbody>(name);
		Make(name + "/CoM").transform.localPosition = new Vector3(0, -0.3f, 0.1f);
		Add<setMass>(name).centerOfMass = Make(name + "/CoM").transform;
		Add<hitSomething>(name).guiController = gui;
		Add<NJGMapItem>(name).enabled = driven;
		DriveScript drive = Add<DriveScript>(name);
		drive.enabled = driven;
		foreach (string side in new[] { "Fl", "Fr", "Rl", "Rr" }) {
			WheelAlignmentScript wheel = Add<WheelAlignmentScript>(name + "/Wheels/" + side);
			wheel.CorrespondingCollider = Add<WheelCollider>(name + "/WheelColliders/" + side);
			wheel.enabled = driven;
		}
		drive.RearLeftWheel = Wheel(name, "Rl");
		drive.RearRightWheel = Wheel(name, "Rr");
		Add<Camera>(name + "/MainCam").gameObject.SetActive(driven);
		return drive;
	}

	static WheelCollider Wheel (string vehicle, string side) {
		return Make(vehicle + "/WheelColliders/" + side).GetComponent<WheelCollider>();
	}

	static GUITexture Pedal (string name, float x) {
		GUITexture pedal = Add<GUITexture>("GUI/" + name);
		pedal.pixelInset = new Rect(x, 0, 100, 100);
		return pedal;
	}

	static T Add<T> (string path) where T : Component, new() { return Make(path).AddComponent<T>(); }

	// Finds the object at that path, or makes it with its parents.
	static GameObject Make (string path) {
		GameObject made = GameObject.Find(path, true);
		if (made != null) return made;
		int cut = path.LastIndexOf('/');
		made = new GameObject(path.Substring(cut + 1));
		if (cut > 0) made.transform.parent = Make(path.Substring(0, cut)).transform;
		return made;
	}

	// A collider or object tagged so, gone after the frame, as what the scene would touch.
	static Collider Other (string tag) {
		GameObject other = new GameObject(tag);
		other.tag = tag;
		UnityEngine.Object.Destroy(other);
		return other.AddComponent<Collider>();
	}

	// Runs one command line and returns what it answers, or null.
	public static string Run (string line) {
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) return null;
		if (word[0] == "frame") {
			for (int n = word.Length > 1 ? int.Parse(word[1]) : 1; n > 0; n--) PlayerLoop.Frame();
			return null;
		}
		if (word[0] == "touch") {
			Input.touches.Add(new Touch { phase = Enum.Parse<TouchPhase>(word[1]), position = new Vector2(float.Parse(word[2]), float.Parse(word[3])) });
			return null;
		}
		if (Array.IndexOf(new[] { "enter", "exit", "hit", "get", "set" }, word[0]) < 0) return "unknown command: " + line;
		GameObject target = GameObject.Find(word[1], true);
		if (target == null) return "no object " + word[1];
		if (word[0] == "enter") target.SendMessage("OnTriggerEnter", Other(word[2]));
		if (word[0] == "exit") target.SendMessage("OnTriggerExit", Other(word[2]));
		if (word[0] == "hit") target.SendMessage("OnCollisionEnter", new Collision { gameObject = Other(word[2]).gameObject });
		if (word[0] != "get" && word[0] != "set") return null;
		object owner = word[2] == "GameObject" ? target : target.GetComponent(word[2]);
		if (owner == null) return "no component " + word[2] + " on " + word[1];
		var field = owner.GetType().GetField(word[3]);
		var property = owner.GetType().GetProperty(word[3]);
		if (field == null && property == null) return "no member " + word[2] + "." + word[3];
		if (word[0] == "get") return word[1] + " " + word[2] + "." + word[3] + " = " + ((field != null ? field.GetValue(owner) : property.GetValue(owner)) ?? "null");
		object value = Convert.ChangeType(word[4], field != null ? field.FieldType : property.PropertyType);
		if (field != null) field.SetValue(owner, value);
		else property.SetValue(owner, value);
		return null;
	}
}
