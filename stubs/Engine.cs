// Stand-in for the Unity engine's own side, which can't be had here: the scene, Instantiate's cloning,
// the frame loop (Awake, Start, FixedUpdate, physics, Update, coroutines, OnGUI) and LoadLevel. The
// example host registers the scenes, builds the prefabs and calls frame().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Coroutine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public float resume;
			public int frame;
		}

		public static List<GameObject> objects = new List<GameObject> ();
		internal static List<Coroutine> coroutines = new List<Coroutine> ();
		public static List<string> drawn = new List<string> ();
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static List<string> buildOrder = new List<string> ();
		public static Action<string> report = Console.WriteLine;
		internal static string pendingLevel;
		public static bool quit;
		static int building;
		static int frames;
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>> ();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		public static List<T> active<T> () where T : Component
		{
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<T> ()).ToList ();
		}

		/// <summary>
		/// Swaps in the scene registered under the name and wakes its active objects.
		/// </summary>
		public static void load (string name)
		{
			pendingLevel = null;
			objects = new List<GameObject> ();
			coroutines.Clear ();
			touching.Clear ();
			Application.loadedLevelName = name;
			Application.loadedLevel = buildOrder.IndexOf (name);
			report ("scene " + name);
			building++;
			scenes [name] ();
			building--;
			foreach (GameObject o in objects.ToList ())
				awake (o);
		}

		/// <summary>
		/// Takes a tree the host built out of the scene: an asset that only Instantiate copies.
		/// </summary>
		public static GameObject prefab (GameObject root)
		{
			foreach (GameObject o in tree (root)) {
				o.prefab = true;
				objects.Remove (o);
			}
			return root;
		}

		static List<GameObject> tree (GameObject root)
		{
			List<GameObject> all = new List<GameObject> { root };
			foreach (Transform child in root.transform.children)
				all.AddRange (tree (child.gameObject));
			return all;
		}

		internal static void awake (GameObject root)
		{
			if (building > 0)
				return;
			foreach (GameObject o in tree (root).Where (o => o.activeInHierarchy))
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour> ().Where (b => !b.awoken).ToList ()) {
					b.awoken = true;
					call (b, "Awake");
				}
		}

		/// <summary>
		/// Copies the tree with its components' public fields; a field that points inside the tree
		/// points at the copy's own part.
		/// </summary>
		internal static GameObject clone (GameObject original)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object> ();
			building++;
			GameObject copy = copyTree (original, copies);
			building--;
			foreach (KeyValuePair<Object, Object> pair in copies.Where (p => p.Key is Component))
				foreach (FieldInfo field in pair.Key.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public))
					field.SetValue (pair.Value, inside (field.GetValue (pair.Key), copies));
			awake (copy);
			return copy;
		}

		static GameObject copyTree (GameObject original, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject (original.name);
			copy.tag = original.tag;
			copy.active = original.active;
			copies [original] = copy;
			copies [original.transform] = copy.transform;
			foreach (Component component in original.components.Skip (1)) {
				Component made = (Component)Activator.CreateInstance (component.GetType ());
				made.owner = copy;
				copy.components.Add (made);
				copies [component] = made;
			}
			foreach (Transform child in original.transform.children)
				copyTree (child.gameObject, copies).transform.parent = copy.transform;
			return copy;
		}

		static object inside (object value, Dictionary<Object, Object> copies)
		{
			Object o = value as Object;
			if (o != null && copies.ContainsKey (o))
				return copies [o];
			Array array = value as Array;
			if (array == null || !typeof(Object).IsAssignableFrom (array.GetType ().GetElementType ()))
				return value;
			Array copy = (Array)array.Clone ();
			for (int i = 0; i < copy.Length; i++)
				copy.SetValue (inside (array.GetValue (i), copies), i);
			return copy;
		}

		/// <summary>
		/// One frame of the given real seconds, scaled by Time.timeScale; a pending LoadLevel ends it.
		/// </summary>
		public static void frame (float seconds)
		{
			frames++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> running = active<MonoBehaviour> ();
			foreach (MonoBehaviour b in running)
				if (live (b) && !b.started) {
					b.started = true;
					call (b, "Start");
				}
			if (Time.deltaTime > 0) {
				foreach (MonoBehaviour b in running)
					if (live (b))
						call (b, "FixedUpdate");
				physics (Time.deltaTime);
			}
			foreach (MonoBehaviour b in running)
				if (live (b))
					call (b, "Update");
			foreach (Coroutine c in coroutines.ToList ())
				if (c.frame < frames && Time.time >= c.resume && coroutines.Remove (c))
					step (c);
			drawn.Clear ();
			foreach (MonoBehaviour b in running)
				if (live (b))
					call (b, "OnGUI");
			objects.RemoveAll (o => o.destroyed);
			if (pendingLevel != null)
				load (pendingLevel);
		}

		static bool live (MonoBehaviour b)
		{
			return b.enabled && b.gameObject.activeInHierarchy;
		}

		internal static void step (Coroutine c)
		{
			if (!c.owner.gameObject.activeInHierarchy)
				return;
			try {
				if (!c.routine.MoveNext ())
					return;
			} catch (Exception e) {
				report ("error: " + e.Message + " in " + c.owner.GetType ().Name);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resume = Time.time + (wait == null ? 0 : wait.seconds);
			c.frame = frames;
			if (c.owner.gameObject.activeInHierarchy)
				coroutines.Add (c);
		}

		/// <summary>
		/// Moves bodies by their velocities, then tells both sides of each new overlap of two enabled
		/// colliders, at least one of them on a body.
		/// </summary>
		static void physics (float dt)
		{
			foreach (Rigidbody body in active<Rigidbody> ()) {
				body.position += body.velocity * dt;
				body.rotation = Quaternion.Euler (body.rotation.eulerAngles + body.angularVelocity * (dt * 57.29578f));
			}
			List<Collider> colliders = active<Collider> ().Where (c => c.enabled).ToList ();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders [i], b = colliders [j];
					if ((a.rigidbody || b.rigidbody) && (a.transform.position - b.transform.position).magnitude < a.radius + b.radius)
						now.Add (Tuple.Create (a, b));
				}
			List<Tuple<Collider, Collider>> begun = now.Where (p => !touching.Contains (p)).ToList ();
			touching = now;
			foreach (Tuple<Collider, Collider> pair in begun) {
				trigger (pair.Item1, pair.Item2);
				trigger (pair.Item2, pair.Item1);
			}
		}

		static void trigger (Collider self, Collider other)
		{
			if (self.gameObject.activeInHierarchy && other.gameObject.activeInHierarchy)
				foreach (MonoBehaviour b in self.gameObject.components.OfType<MonoBehaviour> ().ToList ())
					call (b, "OnTriggerEnter", other);
		}

		/// <summary>
		/// Calls the script's own message method, if it has one; an exception is reported, as the
		/// engine logs it, and the frame goes on.
		/// </summary>
		internal static void call (MonoBehaviour b, string name, params object[] args)
		{
			MethodInfo method;
			string key = b.GetType ().FullName + "." + name;
			if (!methods.TryGetValue (key, out method))
				methods [key] = method = b.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				if (method != null)
					method.Invoke (b, BindingFlags.DoNotWrapExceptions, null, args, null);
			} catch (Exception e) {
				report ("error: " + e.Message + " in " + key);
			}
		}
	}
}
