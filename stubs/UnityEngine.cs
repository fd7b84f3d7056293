// Stand-in for the Unity engine, which is not rebuilt: only the members that the game's scripts call,
// and a small frame loop (Host) through which the example plays the host's part. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public float magnitude => (float)Math.Sqrt(Dot(this, this));
		public Vector3 normalized => this * (1 / magnitude);
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine_Auto(IEnumerator routine) => Host.run(routine);
	}

	public class GameObject
	{
		internal static List<GameObject> all = new List<GameObject>();
		readonly List<Component> components = new List<Component>();
		public string name;
		public bool active = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour behaviour)
				Host.behaviours.Add(behaviour);
			return component;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		// By class name.
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public Camera camera => (Camera)GetComponent(typeof(Camera));
		// Active objects only.
		public static GameObject Find(string name) => all.FirstOrDefault(o => o.active && o.name == name);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 forward = new Vector3(0, 0, 1);

		// Turns the forward axis toward the point; left as it is when the point is this position.
		public void LookAt(Vector3 worldPosition)
		{
			var toward = worldPosition - position;
			if (toward.magnitude > 0)
				forward = toward.normalized;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public RenderTexture targetTexture;

		// A ray from the camera through that point of the screen, fieldOfView being the vertical angle.
		public Ray ScreenPointToRay(Vector3 position)
		{
			var right = Vector3.Cross(new Vector3(0, 1, 0), transform.forward).normalized;
			var up = Vector3.Cross(transform.forward, right);
			var scale = (float)Math.Tan(fieldOfView * Math.PI / 360) / (Screen.height / 2f);
			return new Ray(transform.position, transform.forward + right * ((position.x - Screen.width / 2f) * scale) + up * ((position.y - Screen.height / 2f) * scale));
		}

		// The renderer is not rebuilt: the target texture stays blank.
		public void Render()
		{
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class Texture
	{
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth)
		{
		}
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class GUIText : Behaviour
	{
	}

	public enum TerrainLighting { Lightmap, Pixel }

	public class Terrain : Component
	{
		public TerrainLighting lighting;
	}

	// The one thing a ray can hit, centred on its object.
	public class SphereCollider : Component
	{
		public float radius = 0.5f;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity);

		// The nearest sphere on an active object that the ray meets within maxDistance.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			var found = false;
			foreach (var o in GameObject.all.Where(o => o.active))
				if (o.GetComponent(typeof(SphereCollider)) is SphereCollider sphere) {
					var offset = ray.origin - o.transform.position;
					var b = Vector3.Dot(offset, ray.direction);
					var d = b * b - Vector3.Dot(offset, offset) + sphere.radius * sphere.radius;
					var t = -b - (float)Math.Sqrt(d);
					if (d >= 0 && t >= 0 && t <= maxDistance && (!found || t < hitInfo.distance)) {
						found = true;
						hitInfo = new RaycastHit { point = ray.origin + ray.direction * t, distance = t };
					}
				}
			return found;
		}
	}

	public static class Screen
	{
		public static bool fullScreen;
		public const int width = 640, height = 480;
	}

	public static class Time
	{
		public static float time { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	// Answers from what the host says is held in this frame and in the one before.
	public static class Input
	{
		internal static HashSet<string> held = new HashSet<string>(), last = new HashSet<string>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;

		public static bool GetButton(string buttonName) => held.Contains(buttonName);
		public static bool GetButtonDown(string buttonName) => held.Contains(buttonName) && !last.Contains(buttonName);
		public static bool GetKeyDown(string name) => GetButtonDown(name);
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;
		public static bool GetMouseButton(int button) => GetButton("mouse " + button);
		public static bool GetMouseButtonUp(int button) => last.Contains("mouse " + button) && !held.Contains("mouse " + button);
	}

	// The host's part: a scene is built in code, then played one frame at a time.
	public static class Host
	{
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<(IEnumerator routine, float at, int frame)> coroutines = new List<(IEnumerator, float, int)>();
		static int frame;

		// Empties the scene, the input and the clock for a new game.
		public static void Reset()
		{
			GameObject.all.Clear();
			behaviours.Clear();
			coroutines.Clear();
			Input.held = new HashSet<string>();
			Time.time = 0;
			Screen.fullScreen = false;
		}

		// The frame's input and length; then Start once for each new behaviour, Update for each, in the
		// order they were added, and last the coroutines whose wait is over.
		public static void Frame(IEnumerable<string> held, Dictionary<string, float> axes, float length)
		{
			Input.last = Input.held;
			Input.held = new HashSet<string>(held);
			Input.axes = axes;
			Time.time += length;
			frame++;
			var live = behaviours.Where(b => b.enabled && b.gameObject.active).ToList();
			foreach (var behaviour in live.Where(b => !b.started)) {
				behaviour.started = true;
				call(behaviour, "Start");
			}
			foreach (var behaviour in live)
				call(behaviour, "Update");
			foreach (var coroutine in coroutines.ToList())
				if (coroutine.frame < frame && Time.time >= coroutine.at) {
					coroutines.Remove(coroutine);
					run(coroutine.routine);
				}
		}

		static void call(MonoBehaviour behaviour, string name) => behaviour.GetType().GetMethod(name, Type.EmptyTypes)?.Invoke(behaviour, null);

		// Runs up to the next yield: a WaitForSeconds resumes once its time is over, anything else next frame.
		internal static void run(IEnumerator routine)
		{
			if (routine.MoveNext())
				coroutines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), frame));
		}
	}
}
