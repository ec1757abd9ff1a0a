// The start: plays the engine's part.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Example {
	public static GameObject vehicle, rotor;
	public static VehicleMovement movement;
	public static WheelCollider wheel;
	public static Skidmarks skidmarks;

	public static void Load () {
		// Load also runs after a script empties the scene; clearing first drops any earlier
		// objects.
		GameObject.scene.Clear();
		vehicle = new GameObject();
		vehicle.AddComponent(typeof(Rigidbody));	// For Start to replace
		vehicle.AddComponent(typeof(AudioSource));
		movement = (VehicleMovement)vehicle.AddComponent(typeof(VehicleMovement));
		movement.acceleration = 10;
		movement.turn = 90;
		movement.acceleration2 = 5;
		movement.maxtur = 10;
		movement.crashforce = 100;
		vehicle.AddComponent(typeof(on_off_mashin));
		rotor = new GameObject();
		rotor.AddComponent(typeof(moverscript));
		rotor.AddComponent(typeof(on_off_rotate));
		wheel = (WheelCollider)new GameObject().AddComponent(typeof(WheelCollider));
		((WheelSkidEmitter)wheel.gameObject.AddComponent(typeof(WheelSkidEmitter))).vehicle = vehicle;
		skidmarks = (Skidmarks)new GameObject().AddComponent(typeof(Skidmarks));
		// Start goes out only once every object exists, so a Start that looks up another object
		// can find it.
		Send("Start");
	}

	public static void Frame (string line) {
		// Last frame's keys become lastKeys, so GetKeyDown holds only on a key's first frame:
		// lines "r" then "r" give one press.
		Input.lastKeys = Input.keys;
		Input.keys = new List<string>();
		Input.axes.Clear();
		// hit= and gameover= are matched first; other name=value pairs set axes, a capitalised
		// word becomes a message to the vehicle and any other word is a held key.
		foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
			string[] pair = word.Split('=');
			if (pair[0] == "hit") vehicle.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject { tag = pair[1] } });
			else if (pair[0] == "gameover") VehicleMovement.gameover = int.Parse(pair[1]);
			else if (pair.Length == 2) Input.axes[pair[0]] = float.Parse(pair[1]);
			else if (char.IsUpper(word[0])) vehicle.SendMessage(word);
			else Input.keys.Add(word);
		}
		// Axes are cleared each frame, so one left out of the line reads as 0.
		movement.setVertical(Input.GetAxis("vertical"));
		movement.setHorizontal(Input.GetAxis("horizontal"));
		Input.acceleration.y = Input.GetAxis("tilt");
		wheel.groundHit.sidewaysSlip = Input.GetAxis("slip");
		Send("Update");
		Send("FixedUpdate");
		// A script that called Application.LoadLevel empties the scene, so the next line starts on
		// freshly built objects.
		if (GameObject.scene.Count == 0) Load();
	}

	static void Send (string message) {
		// A copy is walked, so objects added or removed by a handler do not disturb the loop.
		foreach (GameObject obj in GameObject.scene.ToArray()) obj.SendMessage(message);
	}

	public static void Main () {
		Load();
		string line;
		while ((line = Console.ReadLine()) != null) {
			Frame(line);
			Transform t = vehicle.transform;
			Console.WriteLine("position {0:F2} {1:F2} {2:F2} yaw {3:F1} speed {4:F2} throttle {5:F2} pitch {6:F3} mute {7} on {8} rotor {9:F1} marks {10} gameover {11}",
				t.position.x, t.position.y, t.position.z, t.eulerAngles.y, movement.speed, movement.throttle, movement.audio.pitch,
				movement.audio.mute, movement.enabled, rotor.transform.eulerAngles.y, skidmarks.markCount, VehicleMovement.gameover);
		}
	}
}
