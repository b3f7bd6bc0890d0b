// Stand-in for the Unity engine's scripting API (UnityEngine), which can't be had here. It holds only
// the members that the game's scripts call, written from those calls; Engine.cs runs the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float f) { return new Vector3 (a.x * f, a.y * f, a.z * f); }
		public static Vector3 operator * (float f, Vector3 a) { return a * f; }
		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

		public override string ToString () { return string.Format ("({0:0.0}, {1:0.0}, {2:0.0})", x, y, z); }
	}

	/// <summary>
	/// Kept as the Euler angles it was made from; rotating applies z, then x, then y, as Unity does.
	/// </summary>
	public struct Quaternion
	{
		Vector3 angles;

		public static Quaternion identity { get { return new Quaternion (); } }
		public static Quaternion Euler (float x, float y, float z) { Quaternion q = new Quaternion (); q.angles = new Vector3 (x, y, z); return q; }
		public static Quaternion Euler (Vector3 euler) { return Euler (euler.x, euler.y, euler.z); }
		public Vector3 eulerAngles { get { return new Vector3 (Mathf.Repeat (angles.x, 360), Mathf.Repeat (angles.y, 360), Mathf.Repeat (angles.z, 360)); } }

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			double x = q.angles.x * Math.PI / 180, y = q.angles.y * Math.PI / 180, z = q.angles.z * Math.PI / 180;
			double vx = v.x * Math.Cos (z) - v.y * Math.Sin (z), vy = v.x * Math.Sin (z) + v.y * Math.Cos (z), vz = v.z;
			double wy = vy * Math.Cos (x) - vz * Math.Sin (x), wz = vy * Math.Sin (x) + vz * Math.Cos (x);
			return new Vector3 ((float)(vx * Math.Cos (y) + wz * Math.Sin (y)), (float)wy, (float)(wz * Math.Cos (y) - vx * Math.Sin (y)));
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color green { get { return new Color (0, 1, 0, 1); } }
		public static Color white { get { return new Color (1, 1, 1, 1); } }
		public static Color black { get { return new Color (0, 0, 0, 1); } }
		public override string ToString () { return string.Format ("RGBA({0}, {1}, {2}, {3})", r, g, b, a); }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public override string ToString () { return string.Format ("({0:0}, {1:0}, {2:0}, {3:0})", x, y, width, height); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public enum KeyCode { Escape }

	public static class Mathf
	{
		public static float Clamp (float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Repeat (float t, float length) { return t - (float)Math.Floor (t / length) * length; }
		public static float Sign (float f) { return f >= 0 ? 1 : -1; }
		public static float MoveTowards (float current, float target, float maxDelta) { return Math.Abs (target - current) <= maxDelta ? target : current + Sign (target - current) * maxDelta; }
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) { return max <= min ? min : random.Next (min, max); }
		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }
		/// <summary>
		/// Scales a point in a cube so that the cube's corners touch the unit sphere, so results
		/// are never uniform over the ball and never reach most of its surface, unlike Unity's,
		/// which covers the whole unit ball.
		/// </summary>
		public static Vector3 insideUnitSphere { get { return new Vector3 (Range (-1f, 1f), Range (-1f, 1f), Range (-1f, 1f)) * (float)Math.Sqrt (1.0 / 3); } }
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 480 by 800 screen that only the host can change, where Unity reports the real
		/// screen size.
		/// </summary>
		public static int width = 480;
		public static int height = 800;
	}

	public static class Debug
	{
		public static void Log (object message) { Engine.report ("log: " + message); }
	}

	/// <summary>
	/// Set by the host every frame: buttons held and pressed this frame, keys pressed, pointer and tilt.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static bool[] buttons = new bool[3];
		public static bool[] buttonsDown = new bool[3];
		public static List<KeyCode> keysDown = new List<KeyCode> ();

		public static bool GetMouseButton (int button) { return buttons [button]; }
		public static bool GetMouseButtonDown (int button) { return buttonsDown [button]; }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains (key); }
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName;

		public static void LoadLevel (string name) { Engine.pendingLevel = name; }
		public static void LoadLevel (int index) { LoadLevel (Engine.buildOrder [index]); }
		public static void Quit () { Engine.quit = true; }
		/// <summary>
		/// Only prints the address, where Unity opens it in a browser.
		/// </summary>
		public static void OpenURL (string url) { Engine.report ("open URL " + url); }
	}

	/// <summary>
	/// Values kept in a text file, one "type key value" line each, so they last between runs. The
	/// file is the setting PLAYERPREFS_FILE, else PlayerPrefs.txt in the user's application data.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string file {
			get {
				return Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE") ?? Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "SpaceShooter", "PlayerPrefs.txt");
			}
		}

		/// <summary>Reads the file again, for a host that starts anew.</summary>
		public static void load ()
		{
			values = new Dictionary<string, object> ();
			if (!File.Exists (file))
				return;
			foreach (string line in File.ReadAllLines (file)) {
				string[] parts = line.Split ('\t');
				values [parts [1]] = parts [0] == "i" ? int.Parse (parts [2]) : parts [0] == "f" ? float.Parse (parts [2], System.Globalization.CultureInfo.InvariantCulture) : (object)parts [2];
			}
		}

		static object get (string key, object unset)
		{
			if (values == null)
				load ();
			object value;
			return values.TryGetValue (key, out value) && value.GetType () == unset.GetType () ? value : unset;
		}

		static void set (string key, object value)
		{
			get (key, value);
			values [key] = value;
			Directory.CreateDirectory (Path.GetDirectoryName (Path.GetFullPath (file)));
			// Rewrites the whole file on every Set, where Unity writes saved values only on Save
			// or on quitting.
			File.WriteAllLines (file, values.Select (v => (v.Value is int ? "i" : v.Value is float ? "f" : "s") + "\t" + v.Key + "\t" + string.Format (System.Globalization.CultureInfo.InvariantCulture, "{0}", v.Value)));
		}

		public static bool HasKey (string key) { get (key, 0); return values.ContainsKey (key); }
		public static int GetInt (string key) { return (int)get (key, 0); }
		public static float GetFloat (string key) { return (float)get (key, 0f); }
		public static string GetString (string key) { return (string)get (key, ""); }
		public static void SetInt (string key, int value) { set (key, value); }
		public static void SetFloat (string key, float value) { set (key, value); }
		public static void SetString (string key, string value) { set (key, value); }
	}

	/// <summary>
	/// Assets the host registered by path, and text assets read from the game's Resources folder.
	/// </summary>
	public static class Resources
	{
		public static Dictionary<string, Object> assets = new Dictionary<string, Object> ();

		public static Object Load (string path, Type type)
		{
			Object asset;
			if (assets.TryGetValue (path, out asset) && type.IsInstanceOfType (asset))
				return asset;
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".xml");
			if (type == typeof(TextAsset) && File.Exists (file))
				return new TextAsset { name = path, text = File.ReadAllText (file) };
			return null;
		}
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest active object with an enabled collider whose sphere the ray passes through.
		/// </summary>
		public static bool Raycast (Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit ();
			float nearest = float.MaxValue;
			foreach (Collider collider in Engine.active<Collider> ()) {
				if (!collider.enabled)
					continue;
				Vector3 toCenter = collider.transform.position - ray.origin;
				float along = Vector3.Dot (toCenter, ray.direction);
				if (along >= 0 && along < nearest && (toCenter - ray.direction * along).magnitude <= collider.radius) {
					nearest = along;
					hit.transform = collider.transform;
				}
			}
			return hit.transform != null;
		}
	}

	public static class GUI
	{
		public static void DrawTexture (Rect position, Texture image) { Engine.drawn.Add (image + " " + position); }
	}

	public static class Social
	{
		public static ISocialPlatform Active;

		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportProgress (string achievementID, double progress, Action<bool> callback) { Active.ReportProgress (achievementID, progress, callback); }
		public static void ShowAchievementsUI () { Active.ShowAchievementsUI (); }
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }
		/// <summary>
		/// Any Object other than a GameObject fails the cast and throws, where Unity also clones
		/// components and other assets.
		/// </summary>
		public static Object Instantiate (Object original) { return Engine.clone ((GameObject)original); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.clone ((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Anything that is not a GameObject, including a component, is left as it is, where Unity
		/// removes it; a GameObject is hidden and marked destroyed at once, where Unity waits for
		/// the end of the frame.
		/// </summary>
		public static void Destroy (Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if (gameObject == null)
				return;
			gameObject.SetActive (false);
			gameObject.transform.parent = null;
			gameObject.destroyed = true;
		}

		public override string ToString () { return name; }
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class Material : Object
	{
		public Material (string name) { this.name = name; }
	}

	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		Color color;

		public Texture2D (int width, int height) { }
		/// <summary>
		/// Keeps only the last colour set, and Apply names the texture after it, where Unity stores
		/// every pixel.
		/// </summary>
		public void SetPixel (int x, int y, Color color) { this.color = color; }
		public void Apply () { name = "texture " + color; }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool active = true;
		internal bool prefab;

		public GameObject (string name)
		{
			this.name = name;
			Engine.objects.Add (this);
			transform = new Transform ();
			transform.owner = this;
			components.Add (transform);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && !prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public GUIText guiText { get { return GetComponent<GUIText> (); } }

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy)
				Engine.awake (this);
			else if (was && !activeInHierarchy)
				Engine.coroutines.RemoveAll (c => !c.owner.gameObject.activeInHierarchy);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof(T)); }

		public Component AddComponent (string className)
		{
			return AddComponent (AppDomain.CurrentDomain.GetAssemblies ().Select (a => a.GetType (className)).First (t => t != null));
		}

		Component AddComponent (Type type)
		{
			Component component = (Component)Activator.CreateInstance (type);
			component.owner = this;
			components.Add (component);
			if (activeInHierarchy)
				Engine.awake (this);
			return component;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }

		public void SendMessage (string methodName) { SendMessage (methodName, null); }

		public void SendMessage (string methodName, object value)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				Engine.call (b, methodName, value == null ? new object[0] : new[] { value });
		}

		public static GameObject FindWithTag (string tag) { return Engine.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy); }
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Collider collider { get { return owner.collider; } }
		public AudioSource audio { get { return owner.audio; } }
		public Animation animation { get { return owner.animation; } }
		public GUIText guiText { get { return owner.guiText; } }
		public T GetComponent<T> () where T : Component { return owner.GetComponent<T> (); }
	}

	/// <summary>
	/// Positions are kept relative to the parent by translation only; rotations are each object's own.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = world;
			}
		}

		/// <summary>
		/// Matches only a direct child's exact name, where Unity also follows paths such as "a/b".
		/// </summary>
		public Transform Find (string name) { return children.FirstOrDefault (c => c.gameObject.name == name); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>
		/// Runs the routine to its first yield now; Engine goes on with it each frame.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) { Engine.step (new Engine.Coroutine { owner = this, routine = routine }); }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = new Material[0];
	}

	public class SpriteRenderer : Renderer
	{
	}

	/// <summary>
	/// A sphere of the given radius around the object's position, for contacts and the pointer.
	/// </summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public float radius = 0.5f;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
	}

	public class AudioSource : Component
	{
		/// <summary>
		/// Plays nothing and records nothing, as does PlayClipAtPoint below.
		/// </summary>
		public void Play () { }
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { }
	}

	public class AnimationState
	{
		public float length;
	}

	/// <summary>
	/// Clips by name with their lengths in seconds; Play only notes the clip.
	/// </summary>
	public class Animation : Component
	{
		public Dictionary<string, float> clips = new Dictionary<string, float> ();
		public string playing;

		public void Play (string animation) { playing = animation; }
		/// <summary>
		/// A clip name that is not in clips throws KeyNotFoundException here, where Unity gives
		/// null.
		/// </summary>
		public AnimationState this [string name] { get { return new AnimationState { length = clips [name] }; } }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	/// <summary>
	/// An orthographic camera: the screen's centre is the camera's position, pixelsPerUnit apart.
	/// </summary>
	public class Camera : Behaviour
	{
		public float pixelsPerUnit = 40;

		/// <summary>
		/// Takes the first camera that Engine.active returns and does not check the tag, where
		/// Unity requires the MainCamera tag.
		/// </summary>
		public static Camera main { get { return Engine.active<Camera> ().FirstOrDefault (); } }

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 offset = position - transform.position;
			Quaternion r = transform.rotation;
			return new Vector3 (Vector3.Dot (offset, r * Vector3.right) * pixelsPerUnit + Screen.width / 2f, Vector3.Dot (offset, r * Vector3.up) * pixelsPerUnit + Screen.height / 2f, Vector3.Dot (offset, r * Vector3.forward));
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			Quaternion r = transform.rotation;
			Ray ray = new Ray ();
			ray.origin = transform.position + (r * Vector3.right) * ((position.x - Screen.width / 2f) / pixelsPerUnit) + (r * Vector3.up) * ((position.y - Screen.height / 2f) / pixelsPerUnit);
			ray.direction = r * Vector3.forward;
			return ray;
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate (Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress (string achievementID, double progress, Action<bool> callback);
		void ReportScore (long score, string board, Action<bool> callback);
		void ShowAchievementsUI ();
	}
}
