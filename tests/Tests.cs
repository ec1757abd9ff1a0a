/*
 * Drives the example one text frame at a time and checks the vehicle's state afterwards, with
 * Time.deltaTime fixed at 0.1. xUnit builds a fresh Tests for each test, and the constructor sends
 * console output to a log, resets the static gameover and rebuilds the scene, so static state does
 * not leak between tests. Run feeds each string to Frame; an empty string is a frame with no
 * input.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class Tests {
	StringWriter log = new StringWriter();
	VehicleMovement movement;

	public Tests () {
		Console.SetOut(log);
		// gameover is static and outlives the scene, so it is reset before Load.
		VehicleMovement.gameover = 0;
		Example.Load();
		movement = Example.movement;
	}

	static void Run (params string[] lines) {
		foreach (string line in lines) Example.Frame(line);
	}

	[Fact]
	public void StartReplacesTheRigidbody () {
		// Single fails if Start leaves two Rigidbodies on the vehicle.
		Rigidbody body = (Rigidbody)Assert.Single(Example.vehicle.components, c => c is Rigidbody);
		Assert.Equal(5, body.mass);
		Assert.Equal(0.5f, body.angularDrag);
		Assert.Equal(RigidbodyInterpolation.Interpolate, body.interpolation);
		Assert.Equal(new Vector3(0, -2, 0), body.centerOfMass);
		Assert.Equal(RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ, body.constraints);
	}

	[Fact]
	public void DrivingMovesTurnsAndEases () {
		Run("vertical=1", "vertical=1 horizontal=1");
		Assert.Equal(0.3f, movement.transform.position.z, 3);
		Assert.Equal(18, movement.transform.eulerAngles.y, 3);
		Assert.Equal(0.52f, movement.audio.pitch, 3);
		Run("vertical=100", "");
		Assert.Equal(19.8f, movement.speed, 3);
	}

	[Fact]
	public void ThrottleLiftsWithinItsBounds () {
		Run("Throttle=1", "Throttle=1 tilt=1");
		Assert.Equal(0.05f, movement.transform.position.y, 3);
		Assert.Equal(0.05f, movement.rigidbody.velocity.y, 3);
		Run("Throttle=100");
		Assert.Equal(10, movement.throttle);
		Run("Throttle=-100");
		Assert.Equal(0, movement.throttle);
	}

	[Fact]
	public void CrashPushesOnceAndEnterRecovers () {
		Run("gameover=1", "");
		Assert.Equal(2, movement.rigidbody.velocity.z, 3);
		Run("horizontal=1 enter");
		Assert.Equal(new Vector3(0, 1.67f, 0), movement.transform.position);
		Assert.Equal(0, movement.transform.eulerAngles.y);
		Assert.False(movement.rigidbody.useGravity);
		Run("vertical=1", "return");	// Outside state 2, Return does nothing
		Assert.Equal(0.18f, movement.transform.position.z, 3);
	}

	[Fact]
	public void F2LoadsTheLevelAgain () {
		Run("vertical=1", "gameover=2 f2");
		// These read the old component that movement still holds after the F2 reload.
		Assert.Equal(0, movement.speed);
		Assert.False(movement.rigidbody.useGravity);
		Assert.Equal(0, VehicleMovement.gameover);
		// Frame's Load rebuilt the scene, so Example.movement is a new component.
		Assert.NotSame(movement, Example.movement);
	}

	[Fact]
	public void OnlyBuildingsStopTheVehicle () {
		Run("vertical=1", "hit=Tree");
		Assert.Equal(0.8f, movement.speed, 3);
		Run("hit=Building");
		Assert.Equal(0, movement.speed);
		Assert.Contains("Collision with buildings", log.ToString());
	}

	[Fact]
	public void ScriptSwitchAndSpeedZeroStopTheVehicle () {
		Run("vertical=1", "DisableScript", "vertical=1");
		Assert.Equal(0, movement.speed);
		Run("EnableScript", "vertical=1");
		Assert.Equal(1, movement.speed, 3);
		Run("SpeedZero");
		Assert.Equal(0, movement.speed);
		Assert.Contains("DisableScript done\nEnableScript done", log.ToString());
	}

	[Fact]
	public void RSwitchesTheEngineAndTheRotor () {
		// r held on two lines counts as one press, since GetKeyDown also needs the key absent last
		// frame.
		Run("r", "r");
		Assert.False(movement.enabled);
		Assert.True(movement.audio.mute);
		// At 360 degrees per second and 0.1 per frame the rotor turns 36 per frame it runs, so 36
		// and then 72 mean one running frame in each Run.
		Assert.Equal(36, Example.rotor.transform.eulerAngles.y, 3);
		Run("", "r", "");
		Assert.True(movement.enabled);
		Assert.False(movement.audio.mute);
		Assert.Equal(72, Example.rotor.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void SlippingWheelLeavesOneTrail () {
		Run("slip=8", "slip=-10", "slip=8", "slip=5", "slip=8");
		Skidmarks.Mark[] marks = Example.skidmarks.marks;
		Assert.Equal(1, marks[2].lastIndex);
		Assert.Equal(0.4f, marks[1].intensity, 3);
		Assert.Equal(-1, marks[3].lastIndex);
	}

	[Fact]
	public void WheelWithoutSkidmarksDrawsNone () {
		// FindObjectOfType in the stub searches only the scene list, so this hides the Skidmarks;
		// Start is then sent again so the added emitter gets its Start too.
		GameObject.scene.Remove(Example.skidmarks.gameObject);
		Example.wheel.gameObject.AddComponent(typeof(WheelSkidEmitter));
		Example.wheel.gameObject.SendMessage("Start");
		Run("slip=8");
		Assert.Contains("No skidmarks object found", log.ToString());
	}
}
