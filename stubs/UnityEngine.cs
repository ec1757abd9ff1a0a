// A plain stand-in for the Unity engine: only what the scripts call and the engine supplies.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public struct Vector3 {
	public float x, y, z;
	public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	public static Vector3 operator * (float d, Vector3 a) { return a * d; }
}

public static class Mathf {
	public static float Abs (float f) { return Math.Abs(f); }
	public static float MoveTowards (float current, float target, float maxDelta) { return current + Math.Clamp(target - current, -maxDelta, maxDelta); }
}

public static class Time {
	/// <summary>
	/// Fixed at a tenth of a second here; in Unity it is the measured frame time.
	/// </summary>
	public static float deltaTime = 0.1f;
}

public static class Input {
	public static Vector3 acceleration;
	public static List<string> keys = new List<string>(), lastKeys = new List<string>();
	public static Dictionary<string, float> axes = new Dictionary<string, float>();
	public static bool GetKey (string name) { return keys.Contains(name); }
	public static bool GetKeyDown (string name) { return GetKey(name) && !lastKeys.Contains(name); }
	/// <summary>
	/// An axis not set reads 0 here, where Unity throws for an axis it does not define.
	/// </summary>
	public static float GetAxis (string axisName) { return axes.GetValueOrDefault(axisName); }
}

public static class Debug {
	public static void Log (object message) { Console.WriteLine(message); }
}

public static class Application {
	/// <summary>
	/// Only empties the scene list and ignores the index; Unity loads that level's objects.
	/// </summary>
	public static void LoadLevel (int index) { GameObject.scene.Clear(); }
}

public class Object {
	public static void DestroyImmediate (Component obj) { obj.gameObject.components.Remove(obj); }
	public static Object FindObjectOfType (Type type) { return GameObject.scene.SelectMany(obj => obj.components).FirstOrDefault(type.IsInstanceOfType); }
	public static implicit operator bool (Object obj) { return obj != null; }
}

public class GameObject : Object {
	public static List<GameObject> scene = new List<GameObject>();
	public string tag;
	public List<Component> components = new List<Component>();
	public Transform transform;
	public Rigidbody rigidbody { get { return (Rigidbody)transform.GetComponent(typeof(Rigidbody)); } }

	public GameObject () {
		scene.Add(this);
		transform = (Transform)AddComponent(typeof(Transform));
	}

	public Component AddComponent (Type type) {
		Component component = (Component)Activator.CreateInstance(type);
		component.gameObject = this;
		components.Add(component);
		return component;
	}

	public void SendMessage (string methodName, params object[] value) {
		foreach (Component component in components.ToArray()) {
			MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && ((MonoBehaviour)component).enabled) method.Invoke(component, value);
		}
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform { get { return gameObject.transform; } }
	public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
	public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
	public Component GetComponent (Type type) { return gameObject.components.Find(type.IsInstanceOfType); }
	public Component GetComponent (string type) { return GetComponent(Type.GetType(type)); }
}

public class MonoBehaviour : Component {
	public bool enabled = true;	// Off, it gets no messages
	public static void print (object message) { Debug.Log(message); }
}

public class Transform : Component {
	public Vector3 position, eulerAngles;
	// By yaw, the only turn that the scripts make
	internal Vector3 Turn (float x, float y, float z) {
		float yaw = eulerAngles.y * MathF.PI / 180, sin = MathF.Sin(yaw), cos = MathF.Cos(yaw);
		return new Vector3(x * cos + z * sin, y, z * cos - x * sin);
	}
	public void Translate (float x, float y, float z) { position += Turn(x, y, z); }
	public void Rotate (float x, float y, float z) { eulerAngles += new Vector3(x, y, z); }
}

public enum RigidbodyInterpolation { None, Interpolate }
public enum RigidbodyConstraints { FreezeRotationX = 1, FreezeRotationZ = 2 }

public class Rigidbody : Component {
	public float mass = 1, angularDrag;
	public RigidbodyInterpolation interpolation;
	public Vector3 centerOfMass, velocity;
	public RigidbodyConstraints constraints;
	public bool useGravity = true;
	/// <summary>
	/// Velocity changes at once by force times deltaTime over mass, and nothing here moves position
	/// by velocity, unlike Unity's physics step.
	/// </summary>
	public void AddRelativeForce (float x, float y, float z) { velocity += transform.Turn(x, y, z) * (Time.deltaTime / mass); }
}

public class AudioSource : Component {
	public float pitch = 1;
	public bool mute;
}

public class Camera : Component {}

public class Collision {
	public GameObject gameObject;
}

public struct WheelHit {
	public Vector3 point, normal;
	public float sidewaysSlip;
}

public class WheelCollider : Component {
	public WheelHit groundHit;
	/// <summary>
	/// Always hands back the stored hit and returns nothing, where Unity returns whether the wheel
	/// touches ground.
	/// </summary>
	public void GetGroundHit (out WheelHit hit) { hit = groundHit; }
}

}
