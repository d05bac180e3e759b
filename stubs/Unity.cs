// Stand-in for the Unity engine, which cannot run here: only the members that src/ calls, plus the
// host's side (Engine.Frame, Input.Press, PlayerPrefs.path, GameObject.scene) that the start and
// the tests drive. Scenes are built in code; nothing is rendered, played or simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static void Destroy (Object obj) {
			GameObject.scene.Remove (obj as GameObject);
		}

		/// Puts a live copy of a prefab in the scene: its tag and a copy of each component.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var prefab = (GameObject)original;
			var copy = new GameObject (prefab.name + "(Clone)") { tag = prefab.tag, activeSelf = prefab.activeSelf };
			foreach (var component in prefab.components.Where (c => !(c is Transform))) {
				var clone = component.Clone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object {
		/// The live objects of the loaded scene; prefabs are not in it.
		public static List<GameObject> scene = new List<GameObject> ();
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name, bool inScene = true) {
			this.name = name;
			transform = AddComponent<Transform> ();
			if (inScene) scene.Add (this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () where T : class => components.OfType<T> ().FirstOrDefault ();

		public T AddComponent<T> () where T : Component, new () {
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		/// Calls the named method on each behaviour of this object, as the physics engine does for
		/// OnTriggerEnter and OnCollisionEnter.
		public void SendMessage (string methodName, object value) {
			foreach (var behaviour in components.OfType<MonoBehaviour> ().ToArray ()) behaviour.Call (methodName, value);
		}

		public static GameObject FindGameObjectWithTag (string tag) => scene.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		internal Component Clone () => (Component)MemberwiseClone ();
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Transform parent;

		/// Moves along the object's own axes.
		public void Translate (Vector3 translation) {
			position = position + rotation * translation;
		}

		/// Turns by Euler angles in the object's own space.
		public void Rotate (float x, float y, float z) {
			rotation = rotation * Quaternion.Euler (x, y, z);
		}
	}

	public class RectTransform : Transform { }

	public class Collider : Component { }

	public class Collision {
		public GameObject gameObject;
	}

	public class AudioSource : Component {
		public void Play () {
			Console.WriteLine ("AudioSource.Play " + gameObject.name);
		}
	}

	public class MonoBehaviour : Component {
		public bool enabled = true;
		internal bool started;

		internal object Call (string methodName, params object[] args) =>
			GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, args);

		/// Runs the named IEnumerator method up to its first yield; Engine.Frame runs the rest.
		public Coroutine StartCoroutine (string methodName) {
			var coroutine = new Coroutine { owner = this, routine = (IEnumerator)Call (methodName) };
			Engine.coroutines.Add (coroutine);
			coroutine.Step ();
			return coroutine;
		}
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float wait;
		internal bool done;

		internal void Step () {
			done = !routine.MoveNext ();
			wait = (routine.Current as WaitForSeconds)?.seconds ?? 0f;
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	/// The host's frame loop.
	public static class Engine {
		internal static List<Coroutine> coroutines = new List<Coroutine> ();

		static bool Runs (MonoBehaviour behaviour) =>
			behaviour.enabled && behaviour.gameObject.activeInHierarchy && GameObject.scene.Contains (behaviour.gameObject);

		/// Runs one frame that lasts the given seconds of unscaled time: Start of each behaviour
		/// that has not started, then Update and FixedUpdate, then the coroutines.
		public static void Frame (float seconds) {
			Time.frameCount++;
			Time.unscaledDeltaTime = seconds;
			var behaviours = GameObject.scene.SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToArray ();
			foreach (var behaviour in behaviours.Where (b => !b.started)) {
				if (Runs (behaviour)) {
					behaviour.started = true;
					behaviour.Call ("Start");
				}
			}
			foreach (var behaviour in behaviours) {
				if (Runs (behaviour)) behaviour.Call ("Update");
				if (Runs (behaviour)) behaviour.Call ("FixedUpdate");
			}
			foreach (var coroutine in coroutines.ToArray ()) {
				if (Runs (coroutine.owner) && (coroutine.wait -= Time.deltaTime) <= 0f) coroutine.Step ();
				if (coroutine.done || !GameObject.scene.Contains (coroutine.owner.gameObject)) coroutines.Remove (coroutine);
			}
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward => new Vector3 (0f, 0f, 1f);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp (t, 0f, 1f);
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion (0f, 0f, 0f, 1f);

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			var r = q * new Quaternion (v.x, v.y, v.z, 0f) * new Quaternion (-q.x, -q.y, -q.z, q.w);
			return new Vector3 (r.x, r.y, r.z);
		}

		static Quaternion AngleAxis (float degrees, float x, float y, float z) {
			float half = degrees * MathF.PI / 360f, sin = MathF.Sin (half);
			return new Quaternion (x * sin, y * sin, z * sin, MathF.Cos (half));
		}

		/// Turns about z, then x, then y, as Unity does.
		public static Quaternion Euler (float x, float y, float z) =>
			AngleAxis (y, 0f, 1f, 0f) * AngleAxis (x, 1f, 0f, 0f) * AngleAxis (z, 0f, 0f, 1f);

		/// Blends along the shorter way round with t clamped to 0..1, then normalizes.
		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) {
			t = Math.Clamp (t, 0f, 1f);
			float u = 1f - t, s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0f ? -t : t;
			var q = new Quaternion (a.x * u + b.x * s, a.y * u + b.y * s, a.z * u + b.z * s, a.w * u + b.w * s);
			float n = MathF.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / n, q.y / n, q.z / n, q.w / n);
		}
	}

	public struct Ray { }

	public static class Time {
		public static float timeScale = 1f;
		public static float unscaledDeltaTime;
		public static int frameCount;
		public static float deltaTime => unscaledDeltaTime * timeScale;
	}

	public enum KeyCode { Escape }

	public static class Input {
		static KeyCode pressedKey;
		static int pressedAt = -9;

		/// The host presses a key: GetKeyDown answers in the next frame, GetKeyUp in the one after.
		public static void Press (KeyCode key) {
			pressedKey = key;
			pressedAt = Time.frameCount;
		}

		public static bool GetKeyDown (KeyCode key) => key == pressedKey && Time.frameCount == pressedAt + 1;

		public static bool GetKeyUp (KeyCode key) => key == pressedKey && Time.frameCount == pressedAt + 2;
	}

	public static class Application {
		public static int loadedLevel;

		/// Unloads the scene's objects. Scenes are not written, so nothing builds level index.
		public static void LoadLevel (int index) {
			GameObject.scene.Clear ();
			loadedLevel = index;
		}

		public static void Quit () {
			Console.WriteLine ("Application.Quit");
			GameObject.scene.Clear ();
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("Application.OpenURL " + url);
		}
	}

	/// Keeps its ints in a small file of key=value lines, so they outlive a run.
	public static class PlayerPrefs {
		public static string path = "PlayerPrefs.txt";

		static Dictionary<string, int> Read () =>
			File.Exists (path) ? File.ReadAllLines (path).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1])) : new Dictionary<string, int> ();

		public static int GetInt (string key) => Read ().GetValueOrDefault (key);

		public static void SetInt (string key, int value) {
			var values = Read ();
			values[key] = value;
			File.WriteAllLines (path, values.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Mathf {
		/// Rounds half to even.
		public static int RoundToInt (float f) => (int)Math.Round (f);
	}

	public static class Random {
		static System.Random random = new System.Random ();

		/// Leaves out max.
		public static int Range (int min, int max) => random.Next (min, max);
	}
}

namespace UnityEngine.UI {
	public class Image : Component {
		float fill = 1f;

		public float fillAmount {
			get => fill;
			set => fill = Math.Clamp (value, 0f, 1f);
		}
	}

	public class Text : Component {
		public string text = "";
	}
}

namespace UnityEngine.EventSystems {
	public interface IEventSystemHandler { }

	public class PointerEventData { }
}
