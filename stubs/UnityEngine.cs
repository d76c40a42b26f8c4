// Plain stand-in for the Unity engine: only what the game's scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 up = new Vector3(0, 1, 0);
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion { public static Quaternion identity; }
	public struct Color { public float a; }
	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }
	public enum TouchPhase { Began, Moved }
	public struct Touch { public Vector2 position; public TouchPhase phase; }

	public class GameObject {
		public static List<GameObject> all = new();
		public string name;
		public bool active = true;
		public Transform transform;
		public List<Component> components = new();
		public GameObject(string name) { this.name = name; all.Add(this); transform = AddComponent<Transform>(); }
		public T AddComponent<T>() where T : Component, new() { T c = new T { gameObject = this }; components.Add(c); return c; }
		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		/// <summary>
		/// Returns inactive objects too, unlike Unity, whose GameObject.Find only finds active
		/// ones.
		/// </summary>
		public static GameObject Find(string name) => all.Find(g => g.name == name);
	}

	public class Component {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public bool active { get => gameObject.active; set => gameObject.active = value; }
	}

	public class Transform : Component {
		public Vector3 position, eulerAngles;
		/// <summary>
		/// Adds the angles to the stored Euler angles, where Unity composes a rotation in local
		/// space.
		/// </summary>
		public void Rotate(Vector3 eulers) { eulerAngles = eulerAngles + eulers; }
		// Turns the z axis toward the point.
		public void LookAt(Vector3 point) {
			Vector3 d = point - position;
			eulerAngles = new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)), MathF.Atan2(d.x, d.z), 0) * (180 / MathF.PI);
		}
	}

	public class Camera : Component {}
	public class Collider : Component {}
	public class GUIText : Component { public string text; }

	public class GUITexture : Component {
		public Color color = new Color { a = 1 };
		public float x, y, width, height; // screen pixels
		public bool HitTest(Vector3 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public GUITexture guiTexture => (GUITexture)gameObject.GetComponent(typeof(GUITexture));
		public void StartCoroutine(IEnumerator routine) { Engine.Resume(routine); }
		/// <summary>
		/// Makes an empty object named after the original plus (Clone) at the position, copying no
		/// components and ignoring the rotation, where Unity clones the object with its components.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
			=> new GameObject(original.name + "(Clone)") { transform = { position = position } };
		// As Unity does: by name, private ones too.
		internal void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// The host's side: runs the frames and the coroutines.
	public static class Engine {
		static List<(IEnumerator routine, float until)> waiting = new();

		internal static void Resume(IEnumerator routine) {
			if (routine.MoveNext()) waiting.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		public static void Frame() {
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour m in Behaviours()) {
				if (!m.started) { m.started = true; m.Call("Start"); }
				m.Call("Update");
			}
			foreach (var w in waiting.ToArray())
				if (Time.time >= w.until) { waiting.Remove(w); Resume(w.routine); }
			Input.mouseButtonDown = false;
		}

		public static void DrawGizmos() { foreach (MonoBehaviour m in Behaviours()) m.Call("OnDrawGizmos"); }

		static IEnumerable<MonoBehaviour> Behaviours() {
			foreach (GameObject g in GameObject.all.ToArray())
				foreach (Component c in g.components.ToArray())
					if (g.active && c is MonoBehaviour m) yield return m;
		}

		public static void NewScene() {
			GameObject.all.Clear(); waiting.Clear(); Application.levelsLoaded.Clear();
			Time.time = 0; Application.platform = RuntimePlatform.LinuxPlayer;
			Input.touches = new Touch[0]; Input.key = null; Input.mouseButtonDown = false;
		}
	}

	public static class Time { public static float deltaTime, time; }

	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static string key; // held down
		public static Vector3 mousePosition;
		public static bool mouseButtonDown; // for one frame
		public static int touchCount => touches.Length;
		public static bool GetKey(string name) => key == name;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;
	}

	public static class Application {
		public static RuntimePlatform platform;
		public static List<int> levelsLoaded = new();
		/// <summary>
		/// Only records the index, where Unity loads the scene.
		/// </summary>
		public static void LoadLevel(int index) { levelsLoaded.Add(index); }
	}

	public static class Mathf {
		// One frame of an exponential approach.
		public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime) {
			// Overwrites currentVelocity without reading it, where Unity's version damps like a
			// spring and uses the velocity passed in.
			currentVelocity = (target - current) / smoothTime;
			return current + currentVelocity * Time.deltaTime;
		}
	}

	public static class Random {
		static System.Random generator = new();
		public static int Range(int min, int max) => generator.Next(min, max);
	}

	public static class Gizmos {
		public static List<(Vector3 center, float radius)> wireSpheres = new();
		public static void DrawWireSphere(Vector3 center, float radius) { wireSpheres.Add((center, radius)); }
	}
}

namespace UnityScript.Lang {
	public static class UnityBuiltins {
		public static int parseInt(float value) => (int)value;
	}
}
