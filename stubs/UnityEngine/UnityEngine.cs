// A stand-in for the Unity engine, not the engine itself: only the members that the game's scripts
// call, plus Engine.Step, one frame for the host. Written here from the scripts' calls.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

		// One frame of the given length in seconds: Awake and Start once, Update every frame, then
		// coroutines, removals and a level load.
		public static void Step(float seconds){
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var phase in new[] { "Awake", "Start", "Update" })
				foreach (var script in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
					if (script.gameObject.activeInHierarchy && (phase == "Update" || script.called.Add(phase)))
						Resume(script, script.GetType().GetMethod(phase)?.Invoke(script, null) as IEnumerator);
			foreach (var due in routines.Where(r => r.at <= Time.time && r.owner.gameObject.activeInHierarchy).ToList()){
				routines.Remove(due);
				Resume(due.owner, due.routine);
			}
			foreach (var due in doomed.Where(d => d.at <= Time.time).ToList()){
				doomed.Remove(due);
				due.obj.removed = true;
			}
			if (Application.levelToLoad != null){
				objects.ForEach(o => o.removed = true);
				routines.Clear();
				Application.loadedLevelName = Application.levelToLoad;
				Application.levelToLoad = null;
			}
			objects.RemoveAll(o => o.removed);
			Input.keyDown = null;
		}

		static void Resume(MonoBehaviour owner, IEnumerator routine){
			if (routine != null && routine.MoveNext())
				routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}
	}

	public class Object {
		public string name;
		internal bool removed;
		public static void Destroy(Object obj, float t = 0){
			Engine.doomed.Add((obj, Time.time + t));
		}
		public static implicit operator bool(Object obj){
			return obj is not null && !obj.removed;
		}
	}

	public class GameObject : Object {
		public readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public bool active = true;
		public string tag;
		public bool activeInHierarchy { get { return active && !removed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public T AddComponent<T>() where T : Component, new(){
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
		public Component GetComponent(System.Type type){
			return components.FirstOrDefault(type.IsInstanceOfType);
		}
		public static GameObject Find(string name){
			return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
		}
		public static GameObject FindWithTag(string tag){
			return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Component GetComponent(System.Type type){
			return gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component {}

	public class MonoBehaviour : Behaviour {
		internal readonly HashSet<string> called = new HashSet<string>();
	}

	// A child keeps its world position when parented, then moves with its parent.
	public class Transform : Component {
		Vector3 local;
		Transform up;
		/// <summary>
		/// Only the parent's position is added; unlike Unity's Transform, the parent's rotation and
		/// scale are not applied.
		/// </summary>
		public Vector3 position {
			get { return up == null ? local : up.position + local; }
			set { local = up == null ? value : value - up.position; }
		}
		public Transform parent {
			get { return up; }
			set { var world = position; up = value; position = world; }
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public Vector3(float x, float y, float z){
			this.x = x; this.y = y; this.z = z;
		}
		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Color {
		public float a;
	}

	public class Texture2D : Object {}

	public class GUITexture : Behaviour {
		public Texture2D texture;
		public Color color;
	}

	public class AudioListener : Behaviour {
		public static float volume = 1;
	}

	public class WaitForSeconds {
		public readonly float seconds;
		public WaitForSeconds(float seconds){
			this.seconds = seconds;
		}
	}

	public static class Application {
		public static string loadedLevelName;
		internal static string levelToLoad;
		public static bool quitRequested;
		public static void LoadLevel(string name){
			levelToLoad = name;
		}
		/// <summary>
		/// This only sets a flag that the host checks, unlike Unity, which quits the running
		/// player.
		/// </summary>
		public static void Quit(){
			quitRequested = true;
		}
	}

	public enum ScreenOrientation { Portrait, Landscape }

	public static class Screen {
		public static ScreenOrientation orientation;
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time;
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static Vector3 acceleration;
		public static KeyCode? keyDown;
		public static bool GetKeyDown(KeyCode key){
			return keyDown == key;
		}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values are kept in memory for the process only, unlike Unity, which writes them to
		/// persistent storage.
		/// </summary>
		static readonly Dictionary<string, float> saved = new Dictionary<string, float>();
		public static int GetInt(string key){ return (int)saved.GetValueOrDefault(key); }
		public static void SetInt(string key, int value){ saved[key] = value; }
		public static float GetFloat(string key){ return saved.GetValueOrDefault(key); }
		public static void SetFloat(string key, float value){ saved[key] = value; }
	}
}

namespace UnityEngine.UI {
	public class Slider : Component {
		/// <summary>
		/// Setting value here raises no change event, unlike Unity's Slider, which invokes
		/// onValueChanged.
		/// </summary>
		public float value;
	}
}
