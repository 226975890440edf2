// A plain stand-in for the Unity engine: what src/, the start and the tests call.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject clone = new GameObject { tag = source.tag };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (Component c in source.components) {
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			return original is Component ? clone.components[source.components.IndexOf((Component)original)] : clone;
		}
		/// <summary>
		/// Removes the whole object at once, even when given a component; Unity destroys only the
		/// component passed and defers destruction until after the current Update loop.
		/// </summary>
		public static void DestroyObject(Object obj) => Engine.scene.Remove(obj as GameObject ?? ((Component)obj).gameObject);
	}

	public class GameObject : Object {
		public string tag;
		public Transform transform = new();
		internal List<Component> components = new();
		internal bool started;
		public GameObject() { Engine.scene.Add(this); }
		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
		public static GameObject FindWithTag(string tag) => Engine.scene.Find(g => g.tag == tag);
		public void SendMessage(string methodName, object value = null) {
			foreach (Component c in components.ToArray()) {
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m == null || !Engine.scene.Contains(this)) continue;
				try { m.Invoke(c, m.GetParameters().Length > 0 ? new[] { value } : null); }
				catch (TargetInvocationException e) { Debug.Log(e.InnerException.Message); }
			}
		}
	}

	public static class Engine {
		public static List<GameObject> scene = new();
		public static void Frame(float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			GameObject[] all = scene.ToArray();
			foreach (GameObject g in all)
				if (!g.started) { g.started = true; g.SendMessage("Start"); }
			foreach (string message in new[] { "Update", "OnGUI" })
				foreach (GameObject g in all) g.SendMessage(message);
			Input.keysDown.Clear();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.GetComponent<Renderer>();
	}
	public class MonoBehaviour : Component { }
	public class Rigidbody : Component { }
	public class Light : Component { public float intensity = 1; }
	public class Renderer : Component { public Material material = new(); }
	public class Material : Object { public Texture mainTexture; }
	public class Texture : Object { public int width, height; }
	public class Texture2D : Texture { }
	public class MovieTexture : Texture {
		public void Play() => Debug.Log("movie plays");
	}
	public class Transform { public Vector3 position; public Quaternion rotation; }
	public class Collision { public GameObject gameObject; }
	public struct Quaternion { }

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta) {
			float dx = target.x - current.x, dy = target.y - current.y, dz = target.z - current.z;
			float f = maxDistanceDelta / (float)System.Math.Sqrt(dx * dx + dy * dy + dz * dz);
			return f < 1 ? new Vector3(current.x + dx * f, current.y + dy * f, current.z + dz * f) : target;
		}
		/// <summary>
		/// Compares each coordinate exactly, where Unity's Vector3 == also treats vectors a tiny
		/// distance apart as equal.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
	}
	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}
	public class GUI {
		public static void DrawTexture(Rect r, Texture image) => Debug.Log($"DrawTexture x {r.x} y {r.y} width {r.width} height {r.height}");
	}

	public class Time { public static float deltaTime, timeScale = 1; }
	public class Random {
		static System.Random random = new();
		public static int Range(int min, int max) => random.Next(min, max);
	}
	public class Debug {
		public static void Log(object message) => System.Console.WriteLine(message);
	}
	public enum KeyCode { Escape }
	public class Input {
		public static Vector3 mousePosition;
		public static List<KeyCode> keysDown = new();
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
	}
	public class Screen {
		/// <summary>
		/// A fixed 800 by 600 screen, where Unity reports the real window size.
		/// </summary>
		public static int width = 800, height = 600;
		public static bool showCursor = true;
	}
}
