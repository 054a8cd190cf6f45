using System;
using UnityEngine;
using Xunit;

// The engine stand-in's statics are shared, so the tests run one at a time, each in a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
	public JobTests () { Program.Scene(); }

	static void Run (params string[] lines) { foreach (string line in lines) Program.Run(line); }
	static void Park (string car, string tag) { for (int i = 0; i < 4; i++) Run("enter " + car + "/Trigger " + tag); }
	static GameObject Find (string path) { return GameObject.Find(path, true); }
	static T Get<T> (string path) { return Find(path).GetComponent<T>(); }

	[Fact]
	public void ParkingCar1HandsOverToCar2 () {
		GameObject trigger = Find("Car1/Trigger");
		Run("frame");
		Park("Car1", "TrailerTrigger");
		Run("frame", "frame", "touch Began 50 50", "frame");
		DriveScript car2 = Get<DriveScript>("Car2");
		Assert.True(car2.enabled);
		Assert.Equal(1, car2.gasInput);
		Assert.Same(car2, Get<controlScript>("GUI").vehicle);
		Assert.Same(Find("Car2").transform, Get<UIMiniMapOnGUI>("MiniMap").target);
		Assert.True(Find("Car2/MainCam").activeSelf);
		GameObject car1 = Find("Trailer/Car1");
		Assert.True(car1.isStatic);
		Assert.Null(car1.GetComponent<Rigidbody>());
		Assert.Null(car1.GetComponent<DriveScript>());
		Assert.DoesNotContain(trigger, GameObject.scene);
	}

	[Fact]
	public void ParkingCountsOnlyTrailerTriggersStillInside () {
		Run("enter Car1/Trigger TrailerTrigger", "enter Car1/Trigger TrailerTrigger", "enter Car1/Trigger TrailerTrigger",
			"exit Car1/Trigger TrailerTrigger", "enter Car1/Trigger TrailerTrigger", "enter Car1/Trigger noHit");
		Assert.False(Get<trailerHandler>("Trailer").car1Parked);
	}

	[Fact]
	public void TractorTakesOverAfterCar1AndRaisesTheRamp () {
		Run("frame");
		Park("Car2", "TrailerTrigger2");
		Run("frame");
		Assert.False(Get<DriveScript>("Tractor").enabled);
		Park("Car1", "TrailerTrigger");
		Run("frame");
		Assert.Same(Get<DriveScript>("Tractor"), Get<controlScript>("GUI").vehicle);
		Assert.True(Get<DriveScript>("Tractor").enabled);
		Rigidbody body = Get<Rigidbody>("Trailer");
		Assert.Equal(1000, body.mass);
		Assert.Equal(Find("Trailer/CoMTr").transform.localPosition, body.centerOfMass);
		Assert.NotNull(Get<hitSomething>("Trailer"));
		WheelCollider brake = Get<WheelCollider>("Tractor/WheelColliders/Fl");
		Assert.Equal(1000, brake.brakeTorque);
		Run("frame 19");
		Assert.False(Get<trailerHandler>("Trailer").backUp);
		Run("frame 10");
		Assert.Equal(0, brake.brakeTorque);
		Assert.True(Get<controlScript>("GUI").allCarsLoaded);
		Assert.True(Get<UnityEngine.UI.Image>("GUI/CameraBtn").enabled);
		Assert.Null(Get<trailerHandler>("Trailer"));
	}

	[Fact]
	public void CollisionsEndTheAttemptButWithNoHit () {
		Run("frame", "hit Car1 noHit");
		Assert.True(Get<DriveScript>("Car1").enabled);
		Run("hit Car1 Untagged");
		Assert.False(Get<DriveScript>("Car1").enabled);
		Park("Car1", "TrailerTrigger");
		Park("Car2", "TrailerTrigger2");
		Run("frame 30", "hit Trailer Untagged");
		Assert.False(Get<DriveScript>("Tractor").enabled);
	}

	[Fact]
	public void PedalsGiveGasBrakeAndGear () {
		DriveScript car = Get<DriveScript>("Car1");
		WheelCollider wheel = Get<WheelCollider>("Car1/WheelColliders/Fl");
		Run("frame");
		Assert.Equal(100, wheel.brakeTorque);
		Run("touch Began 50 50", "frame");
		Assert.Equal((1, 0f), (car.gasInput, wheel.brakeTorque));
		Run("touch Ended 50 50", "frame");
		Assert.Equal((0, 2f), (car.gasInput, wheel.brakeTorque));
		Run("touch Began 250 50", "frame", "touch Began 50 50", "frame");
		Assert.Equal("reverse", Get<GUITexture>("GUI/Gear").texture.name);
		Assert.Equal(-1, car.gasInput);
		Run("touch Began 150 50", "frame", "touch Began 350 50", "frame");
		Assert.Equal((0, 40f), (car.gasInput, wheel.brakeTorque));
		Assert.Equal("reverse", Get<GUITexture>("GUI/Gear").texture.name);
	}

	[Fact]
	public void SetMassPutsTheCentreOfMassOnItsMarker () {
		Run("frame");
		Assert.Equal(Find("Car1/CoM").transform.localPosition, Get<Rigidbody>("Car1").centerOfMass);
	}

	[Fact]
	public void WheelsRollWithTheirCollidersAndGasDrivesTheRearWheels () {
		Run("set Car1/WheelColliders/Rl WheelCollider rpm 100", "frame", "frame");
		// 100 rpm is 600 degrees a second: 12 in a 0.02 s frame, a quaternion x of sin(6 degrees).
		Assert.Equal(Math.Sin(6 * Math.PI / 180), Find("Car1/Wheels/Rl").transform.rotation.x, 4);
		Run("set Car1 DriveScript gasInput -1", "frame");
		Assert.True(Get<WheelCollider>("Car1/WheelColliders/Rl").motorTorque < 0);
		Assert.True(Get<WheelCollider>("Car1/WheelColliders/Rr").motorTorque < 0);
	}
}
