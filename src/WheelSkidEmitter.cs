using UnityEngine;

/// <summary>
/// Place this on a wheel that has a WheelCollider. The vehicle must carry a rigidbody, because its
/// velocity is read here.
/// </summary>
public class WheelSkidEmitter : MonoBehaviour {
	public GameObject vehicle;			// The vehicle object
	private Skidmarks skidmarks;		// The skidmarks, found in the scene
	private int lastSkidmark = -1;		// Last skidmarks, -1 = none
	private WheelCollider wheel_col;	// WheelCollider of this wheel
	public float startSlipValue = 5;		// Start drawing skidmarks at this slip value
	
	
	void Start () {
		// Get the wheelcollider component
		wheel_col = (WheelCollider)GetComponent(typeof(WheelCollider));				
		
		// Finds the skidmark scripts. If none could be found, we can't render anything, therefore we throw a warning in the log
		if (FindObjectOfType(typeof(Skidmarks)))	{
			skidmarks = (Skidmarks)FindObjectOfType(typeof(Skidmarks));
		}
		else {
			Debug.Log ("No skidmarks object found. Skidmarks will not be drawn. Drag ''SkidmarksManager'' from Prefabs folder, and drop on to your existing scene...");
		}
		

	}
	
	/// <summary>
	/// Each new mark is linked to lastSkidmark, so slipping steps in a row join into one trail, and
	/// -1 starts a new trail. The mark's strength is slip/25, so the default threshold of 5 starts
	/// at 0.2.
	/// </summary>
	void FixedUpdate () {
		// Will be true if skidmarks could be found
		if (skidmarks) {
			// Get the hit information of the wheel
			WheelHit wheelHit = new WheelHit();
			// Only sideways slip is checked, so forward slip alone never draws marks.
			wheel_col.GetGroundHit(out wheelHit);
			// Get the sideways slip, make it positive value if it isn't already (we want the absolute value)
			float slipAmount = Mathf.Abs(wheelHit.sidewaysSlip);
			// Draw skidmarks only if the slip value is bigger than the start slip value
			if (slipAmount > startSlipValue) {
				// Get the ground contact point, moved ahead along the vehicle's velocity
				Vector3 pos = wheelHit.point + (2 * vehicle.rigidbody.velocity * Time.deltaTime);
				// Add skidmark to skidmarks script and update the last skidmark index
				lastSkidmark = skidmarks.AddSkidMark(pos, wheelHit.normal, slipAmount/25.0f, lastSkidmark);
			}
			else {
				// Set last skidmark positions to -1 if we aren't drawing anything
				lastSkidmark = -1;
			}
		}

	}
}
