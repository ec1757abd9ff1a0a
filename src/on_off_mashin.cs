/*
 * Pressing R toggles the VehicleMovement component on this object and flips its audio mute, so
 * movement and engine sound switch together.
 */
using UnityEngine;
public class on_off_mashin : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyDown("r")) {
			((MonoBehaviour)GetComponent("VehicleMovement")).enabled = !((MonoBehaviour)GetComponent("VehicleMovement")).enabled;
		}
		
		if (Input.GetKeyDown("r")) {
			if(audio.mute == true) {
				audio.mute = false;
			}
			else {
				audio.mute = true;
			}
		}
		
	}
}
