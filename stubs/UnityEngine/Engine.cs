// Stand-in for the Unity engine's runtime (Time, Input, Physics, Application, Resources, Social,
// WaitForSeconds) and for the host's part of it (Engine): loading a scene, running frames with their
// lifecycle, coroutines, invokes and 2D box physics, pressing the mouse button, sending a button's
// message, sending the app to the background, and ending the world between runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Time
	{
		public const float FrameTime = 1f / 60f;
		public static float timeScale = 1f;
		/// <summary>
		/// A fixed 1/60 s times timeScale each frame here; Unity measures deltaTime from the real
		/// time the last frame took.
		/// </summary>
		public static float deltaTime { get { return FrameTime * timeScale; } }
		public static float time { get; internal set; }
		/// <summary>
		/// Advances by a fixed 1/60 s a frame here rather than with the wall clock, as it does in
		/// Unity.
		/// </summary>
		public static float realtimeSinceStartup { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Input
	{
		internal static bool pressed;
		internal static bool pressNextFrame;
		public static bool multiTouchEnabled = true;
		/// <summary>
		/// Only button 0 can be down here, and only on the frame after Engine.Press; Unity reports
		/// buttons 0, 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && pressed; }
	}

	public static class Physics
	{
		public static readonly Vector3 DefaultGravity = new Vector3(0, -9.81f, 0);
		public static Vector3 gravity = DefaultGravity;
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		/// <summary>
		/// Prints the address; Unity hands it to the platform to open.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("[OpenURL] " + url); }
	}

	public static class Resources
	{
		/// <summary>
		/// Empty here; in Unity it unloads assets nothing refers to and returns an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}

	/// <summary>The leaderboard: the best score posted to each board, kept in memory.</summary>
	public static class Social
	{
		internal static readonly SortedDictionary<string, long> boards = new SortedDictionary<string, long>();

		/// <summary>
		/// Keeps the best score of each board in memory and always calls back with true; in Unity
		/// the active social platform decides where the score goes and whether it succeeds.
		/// </summary>
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			long best;
			if (!boards.TryGetValue(board, out best) || score > best)
				boards[board] = score;
			Console.WriteLine("[Social] score " + score + " posted to " + board);
			if (callback != null)
				callback(true);
		}
		/// <summary>
		/// Prints every board's best score; Unity opens the platform's leaderboard screen.
		/// </summary>
		public static void ShowLeaderboardUI()
		{
			Console.WriteLine("[Social] leaderboard:");
			foreach (KeyValuePair<string, long> b in boards)
				Console.WriteLine("[Social]   " + b.Key + ": " + b.Value);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>The host's side of the engine: what Unity does around the game's scripts.</summary>
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public string name;
			public float wakeAt;
			public int frame;
			public bool done;
		}
		internal class Pending
		{
			public MonoBehaviour owner;
			public string method;
			public float at;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		static readonly Dictionary<Collider, Dictionary<Collider, bool>> contacts = new Dictionary<Collider, Dictionary<Collider, bool>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		/// <summary>While true, objects and components are only built; Load wakes them.</summary>
		public static bool loading = true;
		public static int frameCount { get; private set; }

		/// <summary>Ends the scene's building: wakes and enables every active object, as a scene load does.</summary>
		public static void Load()
		{
			loading = false;
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null && go.activeInHierarchy)
					Activate(go);
			}
		}

		/// <summary>Destroys every object and sets time, gravity, input and the frame rate back to their start.</summary>
		public static void End()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
					c.destroyed = true;
			}
			objects.Clear();
			routines.Clear();
			invokes.Clear();
			contacts.Clear();
			Social.boards.Clear();
			loading = true;
			frameCount = 0;
			Time.time = 0;
			Time.realtimeSinceStartup = 0;
			Time.timeScale = 1;
			Physics.gravity = Physics.DefaultGravity;
			Input.pressed = false;
			Input.pressNextFrame = false;
			Input.multiTouchEnabled = true;
			Application.targetFrameRate = -1;
		}

		/// <summary>The left mouse button goes down on the next frame.</summary>
		public static void Press() { Input.pressNextFrame = true; }

		/// <summary>A button's message: the named method on the scripts of the named object.</summary>
		public static void SendButton(string objectName, string methodName)
		{
			GameObject go = Find(objectName);
			if (go == null)
				throw new ArgumentException("no object named " + objectName);
			go.SendMessage(methodName);
		}

		/// <summary>The app goes to the background: OnApplicationPause on every active script.</summary>
		public static void Pause()
		{
			foreach (MonoBehaviour b in Live())
				Send(b, "OnApplicationPause", true);
		}

		public static GameObject Find(string objectName)
		{
			foreach (GameObject go in objects)
			{
				if (go.name == objectName)
					return go;
			}
			return null;
		}

		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / Time.FrameTime);
			for (int i = 0; i < frames; i++)
				Frame();
		}

		/// <summary>One frame: Start, physics with its messages, Update, then coroutines and invokes.</summary>
		public static void Frame()
		{
			frameCount++;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += Time.FrameTime;
			Input.pressed = Input.pressNextFrame;
			Input.pressNextFrame = false;
			foreach (MonoBehaviour b in Live())
			{
				if (!b.started && b.live)
				{
					b.started = true;
					Send(b, "Start", null);
				}
			}
			// Physics steps once a frame by the frame's deltaTime here; Unity steps it by
			// fixedDeltaTime, as many times per frame as time has passed, and calls FixedUpdate
			// with each step, which this loop never sends.
			StepPhysics(Time.deltaTime);
			foreach (MonoBehaviour b in Live())
			{
				if (b.live && b.enabled && b.started)
					Send(b, "Update", null);
			}
			foreach (Routine r in routines.ToArray())
			{
				if (!r.done && r.frame < frameCount && Time.time >= r.wakeAt)
					Step(r);
			}
			routines.RemoveAll(r => r.done);
			foreach (Pending p in invokes.ToArray())
			{
				if (Time.time >= p.at && invokes.Remove(p) && !p.owner.destroyed)
					Send(p.owner, p.method, null);
			}
			Input.pressed = false;
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component c in go.components)
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.live)
						live.Add(b);
				}
			}
			return live;
		}

		internal static void Wake(MonoBehaviour b)
		{
			Awaken(b);
			Enable(b);
		}

		static void Awaken(MonoBehaviour b)
		{
			if (!b.awake)
			{
				b.awake = true;
				Send(b, "Awake", null);
			}
		}

		static void Enable(MonoBehaviour b)
		{
			if (b.enabled && !b.live && b.gameObject.activeInHierarchy)
			{
				b.live = true;
				Send(b, "OnEnable", null);
			}
		}

		/// <summary>Awake (once) for every script of the object, then OnEnable, then the same for its active children.</summary>
		internal static void Activate(GameObject go)
		{
			if (!go.activeInHierarchy)
				return;
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour)
					scripts.Add((MonoBehaviour)c);
			}
			foreach (MonoBehaviour b in scripts)
				Awaken(b);
			foreach (MonoBehaviour b in scripts)
				Enable(b);
			foreach (Transform child in go.transform.children.ToArray())
			{
				if (child.gameObject.activeSelf)
					Activate(child.gameObject);
			}
		}

		/// <summary>OnDisable for the enabled scripts of the object and its children; their coroutines end.</summary>
		internal static void Deactivate(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.live)
				{
					b.live = false;
					foreach (Routine r in routines)
					{
						if (r.owner == b)
							r.done = true;
					}
					Send(b, "OnDisable", null);
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				Deactivate(child.gameObject);
		}

		internal static void DestroyObject(GameObject go)
		{
			if (go.destroyed)
				return;
			Deactivate(go);
			foreach (Transform child in go.transform.children.ToArray())
				DestroyObject(child.gameObject);
			go.transform.parent = null;
			go.destroyed = true;
			foreach (Component c in go.components)
				c.destroyed = true;
			objects.Remove(go);
		}

		/// <summary>Calls a message method by name, public or not, passing value where it takes one.</summary>
		internal static object Call(MonoBehaviour b, string name, object value)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null)
				return null;
			try
			{
				return m.Invoke(b, m.GetParameters().Length == 1 ? new object[] { value } : null);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		internal static void Send(MonoBehaviour b, string name, object value)
		{
			object result = Call(b, name, value);
			if (result is IEnumerator)
				StartRoutine(b, (IEnumerator)result, name);
		}

		static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length <= 1)
						found = m;
				}
			}
			methods[key] = found;
			return found;
		}

		/// <summary>A coroutine runs at once up to its first yield; it needs an active object.</summary>
		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body, string name)
		{
			if (body == null || !owner.gameObject.activeInHierarchy)
				return null;
			Routine r = new Routine { owner = owner, body = body, name = name };
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}

		internal static void StopRoutines(MonoBehaviour owner, string name)
		{
			foreach (Routine r in routines)
			{
				if (r.owner == owner && r.name == name)
					r.done = true;
			}
		}

		static void Step(Routine r)
		{
			if (!r.body.MoveNext())
			{
				r.done = true;
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = frameCount;
			// Any yielded value but WaitForSeconds, a nested Coroutine included, resumes on the
			// next frame; Unity waits for a yielded Coroutine to finish and also honours
			// WaitForEndOfFrame and WaitForFixedUpdate.
			r.wakeAt = wait == null ? 0 : Time.time + wait.seconds;
		}

		/// <summary>A copy of the object and its children; every reference to a part of the original points at the copy's part.</summary>
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(original, map);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map);
			}
			copy.transform.localPosition = original.transform.position;
			if (!loading && copy.activeInHierarchy)
				Activate(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name);
			copy.tag = original.tag;
			copy.active = original.active;
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.localRotation = original.transform.localRotation;
			foreach (Component c in original.components)
			{
				if (c is Transform)
					continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.gameObject = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in original.transform.children)
			{
				GameObject childCopy = CloneTree(child.gameObject, map);
				childCopy.transform.parentTransform = copy.transform;
				copy.transform.children.Add(childCopy.transform);
			}
			return copy;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour))
					continue;
				// Every instance field is copied, private ones too, except delegates; Unity's
				// Instantiate copies only serialized fields and leaves the rest at their defaults.
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(from);
					if (value is Delegate)
						continue;
					if (value is Object && map.ContainsKey((Object)value))
						value = map[(Object)value];
					else if (value is Object[])
					{
						Array items = (Array)((Array)value).Clone();
						for (int i = 0; i < items.Length; i++)
						{
							Object item = items.GetValue(i) as Object;
							if (item != null && map.ContainsKey(item))
								items.SetValue(map[item], i);
						}
						value = items;
					}
					f.SetValue(to, value);
				}
			}
		}

		static bool Live(Collider c)
		{
			return !c.destroyed && c.enabled && c.gameObject.activeInHierarchy;
		}

		static Rigidbody Body(Collider c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
			{
				Rigidbody r = t.gameObject.rigidbody;
				if (r != null)
					return r;
			}
			return null;
		}

		/// <summary>How far two boxes go into each other along x and y (negative: apart).</summary>
		static Vector3 Overlap(Collider a, Collider b)
		{
			Vector3 sa = Vector3.Scale(a.size, a.transform.lossyScale);
			Vector3 sb = Vector3.Scale(b.size, b.transform.lossyScale);
			Vector3 d = a.transform.position - b.transform.position;
			// Only x and y count, and rotation is ignored: every collider acts as an axis-aligned
			// box in the plane, unlike Unity's 3D shapes.
			return new Vector3((Math.Abs(sa.x) + Math.Abs(sb.x)) / 2 - Math.Abs(d.x), (Math.Abs(sa.y) + Math.Abs(sb.y)) / 2 - Math.Abs(d.y), 0);
		}

		/// <summary>
		/// Moves the bodies that aren't kinematic by gravity and velocity, stops them at solid colliders,
		/// then sends trigger and collision enter for pairs that start to touch and collision exit for pairs that part.
		/// </summary>
		static void StepPhysics(float dt)
		{
			List<Collider> colliders = new List<Collider>();
			List<Rigidbody> bodies = new List<Rigidbody>();
			foreach (GameObject go in objects)
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (Component c in go.components)
				{
					if (c is Collider && ((Collider)c).enabled)
						colliders.Add((Collider)c);
					if (c is Rigidbody)
						bodies.Add((Rigidbody)c);
				}
			}
			foreach (Rigidbody body in bodies)
			{
				if (body.isKinematic)
					continue;
				if (body.useGravity)
					body.velocity += Physics.gravity * dt;
				body.transform.position += body.velocity * dt;
				Collider own = body.gameObject.collider;
				if (own == null || !own.enabled || own.isTrigger)
					continue;
				foreach (Collider other in colliders)
				{
					if (other.isTrigger || Body(other) == body)
						continue;
					Vector3 o = Overlap(own, other);
					if (o.x <= 0 || o.y <= 0)
						continue;
					Vector3 d = own.transform.position - other.transform.position;
					if (o.y <= o.x)
					{
						float side = d.y >= 0 ? 1 : -1;
						body.transform.position += new Vector3(0, side * o.y, 0);
						if (body.velocity.y * side < 0)
							body.velocity = new Vector3(body.velocity.x, 0, body.velocity.z);
					}
					else
					{
						float side = d.x >= 0 ? 1 : -1;
						body.transform.position += new Vector3(side * o.x, 0, 0);
						if (body.velocity.x * side < 0)
							body.velocity = new Vector3(0, body.velocity.y, body.velocity.z);
					}
				}
			}
			List<Collider[]> entered = new List<Collider[]>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i];
					Collider b = colliders[j];
					Rigidbody ra = Body(a);
					Rigidbody rb = Body(b);
					if ((ra == null && rb == null) || ra == rb || Touching(a, b))
						continue;
					Vector3 o = Overlap(a, b);
					if (o.x > -0.01f && o.y > -0.01f)
						entered.Add(new Collider[] { a, b });
				}
			}
			List<Collider[]> exited = new List<Collider[]>();
			foreach (KeyValuePair<Collider, Dictionary<Collider, bool>> pair in contacts)
			{
				foreach (KeyValuePair<Collider, bool> other in pair.Value)
				{
					Vector3 o = Overlap(pair.Key, other.Key);
					if (!Live(pair.Key) || !Live(other.Key) || o.x <= -0.01f || o.y <= -0.01f)
						exited.Add(new Collider[] { pair.Key, other.Key });
				}
			}
			foreach (Collider[] pair in exited)
			{
				// A trigger pair that parts gets no OnTriggerExit, and no pair ever gets
				// OnTriggerStay or OnCollisionStay; Unity sends all three.
				bool trigger = contacts[pair[0]][pair[1]];
				contacts[pair[0]].Remove(pair[1]);
				if (!trigger && Live(pair[0]) && Live(pair[1]))
				{
					Notify(pair[0], "OnCollisionExit", new Collision { collider = pair[1] });
					Notify(pair[1], "OnCollisionExit", new Collision { collider = pair[0] });
				}
			}
			foreach (Collider[] pair in entered)
			{
				if (!Live(pair[0]) || !Live(pair[1]))
					continue;
				bool trigger = pair[0].isTrigger || pair[1].isTrigger;
				if (!contacts.ContainsKey(pair[0]))
					contacts[pair[0]] = new Dictionary<Collider, bool>();
				contacts[pair[0]][pair[1]] = trigger;
				if (trigger)
				{
					Notify(pair[0], "OnTriggerEnter", pair[1]);
					Notify(pair[1], "OnTriggerEnter", pair[0]);
				}
				else
				{
					Notify(pair[0], "OnCollisionEnter", new Collision { collider = pair[1] });
					Notify(pair[1], "OnCollisionEnter", new Collision { collider = pair[0] });
				}
			}
		}

		static bool Touching(Collider a, Collider b)
		{
			Dictionary<Collider, bool> others;
			return (contacts.TryGetValue(a, out others) && others.ContainsKey(b)) || (contacts.TryGetValue(b, out others) && others.ContainsKey(a));
		}

		static void Notify(Collider c, string message, object value)
		{
			foreach (Component comp in c.gameObject.components.ToArray())
			{
				MonoBehaviour b = comp as MonoBehaviour;
				// Only live scripts get the message here; Unity also sends collision and trigger
				// messages to disabled scripts.
				if (b != null && b.live)
					Send(b, message, value);
			}
		}
	}
}
