using UnityEngine;
public class on_off_rotate : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		
		// Pressing R toggles moverscript, the same key that on_off_mashin uses.
		if (Input.GetKeyDown("r")) {
			((MonoBehaviour)GetComponent("moverscript")).enabled = !((MonoBehaviour)GetComponent("moverscript")).enabled;
		}
		
	}
}
