using UnityEngine;
public class moverscript : MonoBehaviour {

	public float speed = 360;	// Degrees per second about the Y axis

	void Update () {
		transform.Rotate(0, speed * Time.deltaTime, 0);
	}
}
