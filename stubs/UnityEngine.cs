// Stand-in for the Unity engine, not Unity itself: only the UnityEngine members that the game's
// scripts and the host's part (example/, tests/) call, so that they run on plain .NET.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// At once here, not at the end of the frame.
		public static void Destroy(Object obj) => GameObject.sceneObjects.Remove(obj as GameObject);

		public static T FindObjectOfType<T>() where T : Component =>
			GameObject.sceneObjects.Where(g => g.activeSelf).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
	}

	public class GameObject : Object
	{
		public static List<GameObject> sceneObjects = new();
		List<Component> components = new();
		public bool activeSelf { get; private set; } = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			sceneObjects.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public static GameObject Find(string name) => sceneObjects.Find(g => g.activeSelf && g.name == name);

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		// Calls the named method, private too, on the behaviours: as the engine and UI events do.
		public void SendMessage(string methodName, object value = null)
		{
			// A method found on no behaviour is passed over silently; Unity's default SendMessage
			// logs an error when nothing receives the message.
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
			{
				MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		// Runs the coroutine to its end at once: a wait takes no time here.
		public void StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext()) { }
		}

		public static void print(object message) => Console.WriteLine(message);
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds) { }
	}

	public class Transform : Component
	{
		public Vector3 position, eulerAngles;
		public Vector3 forward => Rotated(new Vector3(0, 0, 1));
		public void Rotate(Vector3 eulers) => eulerAngles += eulers;
		public Vector3 TransformPoint(Vector3 point) => position + Rotated(point);

		// About z, then x, then y, as in Unity; the scale is always one here.
		Vector3 Rotated(Vector3 v)
		{
			Vector3 a = eulerAngles * (float)(Math.PI / 180);
			System.Numerics.Vector3 r = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(v.x, v.y, v.z), System.Numerics.Quaternion.CreateFromYawPitchRoll(a.y, a.x, a.z));
			return new Vector3(r.X, r.Y, r.Z);
		}
	}

	public class Camera : Component
	{
		public static Camera main => FindObjectOfType<Camera>();
	}

	public class Renderer : Component
	{
		/// <summary>
		/// Renderer.material here gives the shared first Material itself; Unity's makes a copy for
		/// this renderer on first use.
		/// </summary>
		public Material[] materials = { new Material() };
		public Material material => materials[0];
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object
	{
		public Texture mainTexture;
		public int renderQueue = 2000;
	}

	public class Texture : Object { }

	public class CharacterController : Component
	{
		// No gravity or collisions here.
		public void SimpleMove(Vector3 speed) => transform.position += new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
		public static Vector3 operator -(Vector3 a) => a * -1;
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		public static float Angle(Vector3 from, Vector3 to) => (float)(Math.Acos(Math.Clamp(Dot(from, to) / Math.Sqrt(Dot(from, from) * Dot(to, to)), -1, 1)) * 180 / Math.PI);

		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white => new Color(1, 1, 1);

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
	}

	public static class Mathf
	{
		public static float Min(float a, float b) => Math.Min(a, b);
	}

	public class Mesh : Object
	{
		public Vector3[] vertices, normals;
		public int[] triangles;
		public Color[] colors;

		// A single submesh here.
		public int subMeshCount => 1;
		public int[] GetTriangles(int submesh) => triangles;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class MeshCollider : Component
	{
		public Mesh sharedMesh;
	}

	public struct RaycastHit
	{
		public int triangleIndex;
	}

	public static class Physics
	{
		// Nearest hit on the scene's active mesh colliders; as in Unity, only front faces are hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit { triangleIndex = -1 };
			float nearest = float.MaxValue;
			foreach (GameObject g in GameObject.sceneObjects.Where(g => g.activeSelf && g.GetComponent<MeshCollider>() != null))
			{
				Mesh mesh = g.GetComponent<MeshCollider>().sharedMesh;
				Vector3[] corners = mesh.triangles.Select(i => g.transform.TransformPoint(mesh.vertices[i])).ToArray();
				for (int i = 0; i < corners.Length; i += 3)
				{
					// Moller-Trumbore ray-triangle test.
					Vector3 e1 = corners[i + 1] - corners[i], e2 = corners[i + 2] - corners[i], s = origin - corners[i];
					Vector3 p = Vector3.Cross(direction, e2), q = Vector3.Cross(s, e1);
					float det = Vector3.Dot(e1, p), u = Vector3.Dot(s, p) / det, v = Vector3.Dot(direction, q) / det, d = Vector3.Dot(e2, q) / det;
					if (det > 1e-9f && u >= 0 && v >= 0 && u + v <= 1 && d > 0 && d < nearest)
					{
						nearest = d;
						hitInfo.triangleIndex = i / 3;
					}
				}
			}
			return hitInfo.triangleIndex != -1;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		// Every frame is a fixed 0.02 s, scaled: a paused game does not move.
		public static float deltaTime => 0.02f * timeScale;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout, height;
		public static float dpi;
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer, WP8Player }

	public static class Application
	{
		public static RuntimePlatform platform;
		public static int loadedLevel;

		/// <summary>
		/// Only records the index: no scene is loaded and sceneObjects keeps every object, where
		/// Unity replaces the scene's objects.
		/// </summary>
		public static void LoadLevel(int index) => loadedLevel = index;

		/// <summary>
		/// Prints the address instead of opening it.
		/// </summary>
		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
	}

	public static class Input
	{
		// Set by the host's part.
		public static Dictionary<string, float> axes = new();

		/// <summary>
		/// An axis never set reads 0 here, while Unity throws for an axis not defined in its Input
		/// settings; values also come back as set, without Unity's smoothing of key input.
		/// </summary>
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
	}

	public static class PlayerPrefs
	{
		// Kept as key=value lines in the working folder, so they outlive a restart.
		const string path = "playerprefs.txt";
		static Dictionary<string, int> values = File.Exists(path)
			? File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(kv => kv[0], kv => int.Parse(kv[1]))
			: new();

		public static int GetInt(string key, int defaultValue) => values.GetValueOrDefault(key, defaultValue);
		public static void SetInt(string key, int value) => values[key] = value;
		/// <summary>
		/// Values reach the file only through Save; Unity also writes them when the application
		/// quits.
		/// </summary>
		public static void Save() => File.WriteAllLines(path, values.Select(kv => kv.Key + "=" + kv.Value));
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class InputField : Component
	{
		public bool interactable = true;
	}
}
