/*
 * Drives a vehicle from two input values set through setVertical and setHorizontal. Vertical input
 * changes a clamped forward speed, and horizontal input yaws the vehicle. A throttle axis scaled
 * by device tilt moves it up and down. A static gameover flag carries a crash through a single
 * push and then waits for Enter or Return to reset, while F2 reloads the first level.
 */
using UnityEngine;
using System;

public class VehicleMovement : MonoBehaviour {

	float yaw,y;

	public float turn,throttle,maxtur,mintur,speed,maxspeed = 20f,minspeed = -0.25f,acceleration,acceleration2;
	public int mass = 5; 
	public float angularDrag = 0.5f;
	/// <summary>
	/// Static, so every instance shares it; Update treats 0 as normal driving, 1 as a crash still
	/// to be pushed and 2 as waiting for Enter or Return.
	/// </summary>
	public static int gameover = 0;
	public int crashforce;
	

	
	public GameObject Audio, Audio_A, Audio_Crash, Audio_Warning;
	public GameObject CS, rotor, rotor2, on_off_rotate;
	public Camera mainCamera;

	public float valueY, valueX;

	public bool IsEnabled = true;


	/// <summary>
	/// The stored value is read on every Update rather than applied here, so it stays in effect
	/// until it is set again.
	/// </summary>
	public void setVertical(float ver) {
		valueY = ver;
	}

	public void setHorizontal(float hor) {
		valueX = hor;
	}


	// Use this for initialization
	void Start () {	

		// Any existing Rigidbody is replaced with a fresh one configured below; freezing X and Z
		// rotation leaves only yaw free.
		if(rigidbody){ DestroyImmediate(rigidbody); }
		gameObject.AddComponent(typeof(Rigidbody));
		rigidbody.mass = mass;
		rigidbody.angularDrag = angularDrag;
		rigidbody.interpolation = RigidbodyInterpolation.Interpolate;
		rigidbody.centerOfMass = new Vector3(0,-2, 0);
		rigidbody.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;

	}

	
	// Update is called once per frame
	void Update () {

		if (IsEnabled) {
			

			// With acceleration 10 and valueY 1 at 0.02 s per frame, speed grows by 0.2, then is
			// clamped to the minspeed to maxspeed range.
			speed += valueY * acceleration * Time.deltaTime;
			if(speed > maxspeed) speed = maxspeed;
			else if(speed < minspeed) speed = minspeed;

			if (valueY == 0f) {
				speed = Mathf.MoveTowards(speed, 0, 2 * Time.deltaTime);
			}

			transform.Translate(0,0, speed * Time.deltaTime);

			
			
			//tilt
			y = (Input.acceleration.y * throttle) * Time.deltaTime;
			transform.Translate(0,y, 0);
			
			
			
			throttle += Input.GetAxis ("Throttle") * acceleration2 * Time.deltaTime;
			if(throttle > maxtur) throttle = maxtur;
			else if(throttle < mintur) throttle = mintur;


			// The two minus signs cancel: valueX 1 with turn 90 at 0.02 s gives 1.8 degrees.
			yaw = (-1 * valueX) * Time.deltaTime * -turn;

			
			transform.Rotate(0, yaw, 0);
			
			
			//engine sound
			audio.pitch = 0.5f + Mathf.Abs(speed) * 0.01f;


			// Force velocity to axis when not crashed
			if (gameover == 0) rigidbody.velocity = new Vector3(0, y, 0);


			// Rotate
			transform.Rotate(0, yaw, 0);


			// && binds tighter than ||, so either key counts only while gameover is 2.
			if (gameover == 2 && Input.GetKey ("enter") || gameover == 2 && Input.GetKey ("return")) {
				gameover = 0;
				rigidbody.useGravity = false;
				
				transform.position = new Vector3(0, 1.67f, 0);
				transform.eulerAngles = new Vector3(0, 0, 0);
			}

			// The crash force is applied in a single frame, then state 2 keeps it from being
			// applied again.
			if(gameover == 1) {
				rigidbody.AddRelativeForce(0,0, crashforce);
				gameover = 2;
			}

			if (Input.GetKey ("f2")) {

				speed = 0;
				gameover = 0;
				rigidbody.useGravity = false;

				Application.LoadLevel(0);
				
			}

		}
		

	}





	public void OnCollisionEnter (Collision collision) {
		
		

		if(collision.gameObject.tag.Equals("Building")){
			print ("Collision with buildings");
			speed = 0;
		}
		
	}


	public void EnableScript () {
		print ("EnableScript done");
		speed = 0;
		IsEnabled = true;
	}

	public void DisableScript () {
		print ("DisableScript done");
		speed = 0;
		IsEnabled = false;
	}


	public void SpeedZero() {
		speed = 0;
	}


}
