using UnityEngine;

// The SkidmarksManager: keeps the marks; drawing them is the renderer's part.
public class Skidmarks : MonoBehaviour {
	public struct Mark {
		public Vector3 pos, normal;
		public float intensity;
		public int lastIndex;		// -1 = none
	}

	public Mark[] marks = new Mark[1024];	// A ring: once full, the oldest is overwritten
	public int markCount;

	public int AddSkidMark (Vector3 pos, Vector3 normal, float intensity, int lastIndex) {
		int index = markCount++ % marks.Length;
		marks[index] = new Mark { pos = pos, normal = normal, intensity = intensity, lastIndex = lastIndex };
		return index;
	}
}
