// Stand-in for the Unity player loop, for the host program: the scene builders by build index, the
// pointer, and one frame at a time (Awake, Start, mouse, Update, coroutines and Invoke, triggers,
// visibility, then a pending scene load). Messages are found by name, at any access level.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly Dictionary<int, System.Action> scenes = new Dictionary<int, System.Action>();
		public static GameObject pointerOver;
		public static bool pointerDown, quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
		internal static double now;
		internal static int loaded, pending = -1;
		static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();
		static GameObject hover, pressed;
		static bool wasDown;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static HashSet<Renderer> seen = new HashSet<Renderer>();

		public static IEnumerable<GameObject> activeObjects => objects.Where(o => o.activeInHierarchy).ToList();

		// Drops everything, kept objects too, and builds the scene: a fresh start of the player.
		public static void Start(int scene)
		{
			objects.ForEach(o => o.destroyed = true);
			objects.Clear();
			coroutines.Clear();
			invokes.Clear();
			pointerOver = hover = pressed = null;
			pointerDown = wasDown = quit = false;
			pending = scene;
			Load();
		}

		public static void Frame()
		{
			now += Time.deltaTime;
			foreach (var b in Live().Where(b => !b.awake))
			{
				b.awake = true;
				Send(b, "Awake");
			}
			foreach (var b in Live().Where(b => b.enabled && !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			Mouse();
			foreach (var b in Live().Where(b => b.enabled && b.started))
				Send(b, "Update");
			foreach (var c in coroutines.ToList())
				if (c.resume <= now + 1e-6 && coroutines.Contains(c))
					Step(c);
			foreach (var i in invokes.ToList().Where(i => i.at <= now + 1e-6))
			{
				invokes.Remove(i);
				Send(i.owner, i.method);
			}
			Triggers();
			Visibility();
			if (pending >= 0)
				Load();
			Input.key = null;
			Input.touches = new Touch[0];
		}

		static List<MonoBehaviour> Live() => activeObjects.SelectMany(o => o.Behaviours).ToList();

		static void Mouse()
		{
			var over = Clickable(pointerOver) ? pointerOver : null;
			if (hover != over && Clickable(hover))
				SendAll(hover, "OnMouseExit");
			hover = over;
			if (pointerDown && !wasDown && over != null)
				SendAll(pressed = over, "OnMouseDown");
			else if (pointerDown && Clickable(pressed))
				SendAll(pressed, "OnMouseDrag");
			if (!pointerDown && wasDown)
			{
				if (pressed != null && pressed == over)
					SendAll(pressed, "OnMouseUpAsButton");
				pressed = null;
			}
			wasDown = pointerDown;
		}

		static bool Clickable(GameObject o) => o != null && o.activeInHierarchy && o.GetComponent<Collider>()?.enabled == true;

		static bool Overlap(Vector3 a, Vector3 sizeA, Vector3 b, Vector3 sizeB) =>
			System.Math.Abs(a.x - b.x) * 2 < System.Math.Abs(sizeA.x) + System.Math.Abs(sizeB.x)
			&& System.Math.Abs(a.y - b.y) * 2 < System.Math.Abs(sizeA.y) + System.Math.Abs(sizeB.y);

		static List<T> Enabled<T>() where T : Behaviour =>
			activeObjects.SelectMany(o => o.components.OfType<T>()).Where(c => c.enabled).ToList();

		static void Triggers()
		{
			var colliders = Enabled<Collider>();
			var current = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Transform a = colliders[i].transform, b = colliders[j].transform;
					if (Overlap(a.position, a.localScale, b.position, b.localScale) && current.Add((colliders[i], colliders[j]))
						&& !touching.Contains((colliders[i], colliders[j])))
					{
						// Any two enabled colliders whose scale boxes overlap in x and y get
						// OnTriggerEnter, with no Rigidbody or isTrigger needed and no
						// OnTriggerStay or OnTriggerExit, unlike Unity's physics.
						SendAll(a.gameObject, "OnTriggerEnter", colliders[j]);
						SendAll(b.gameObject, "OnTriggerEnter", colliders[i]);
					}
				}
			touching = current;
		}

		static void Visibility()
		{
			var cam = Camera.main;
			var visible = new HashSet<Renderer>();
			if (cam != null)
			{
				var view = new Vector3(2 * cam.orthographicSize * cam.aspect, 2 * cam.orthographicSize, 0);
				foreach (var r in Enabled<Renderer>())
					if (Overlap(r.transform.position, r.transform.localScale, cam.transform.position, view) && visible.Add(r) && !seen.Contains(r))
						SendAll(r.gameObject, "OnBecameVisible");
			}
			seen = visible;
		}

		static void Load()
		{
			// Objects left behind get OnDisable but never OnDestroy, which Unity sends when a
			// scene is unloaded.
			foreach (var b in Live().Where(b => b.enabled && b.awake && !b.gameObject.kept))
				Send(b, "OnDisable");
			foreach (var o in objects.Where(o => !o.kept))
			{
				o.destroyed = true;
				coroutines.RemoveAll(c => c.owner.gameObject == o);
				invokes.RemoveAll(i => i.owner.gameObject == o);
			}
			objects.RemoveAll(o => o.destroyed);
			loaded = pending;
			pending = -1;
			scenes[loaded]();
		}

		// OnDisable and the end of coroutines for an object and its children as it is deactivated.
		internal static void Deactivate(GameObject o)
		{
			foreach (var b in o.Behaviours)
			{
				if (b.enabled && b.awake)
					Send(b, "OnDisable");
				b.StopAllCoroutines();
			}
			for (int i = 0; i < o.transform.childCount; i++)
				if (o.transform.GetChild(i).gameObject.activeSelf)
					Deactivate(o.transform.GetChild(i).gameObject);
		}

		internal static void Step(Coroutine c)
		{
			try
			{
				if (c.routine.MoveNext())
				{
					// Only WaitForSeconds is waited out; any other yielded value, a nested
					// Coroutine included, resumes on the next frame, whereas Unity waits for a
					// yielded Coroutine to finish.
					c.resume = now + (c.routine.Current is WaitForSeconds w ? w.seconds : 1e-3);
					return;
				}
			}
			catch (System.Exception e)
			{
				Report(e);
			}
			coroutines.Remove(c);
		}

		internal static bool SendAll(GameObject o, string name, object arg = null)
		{
			bool received = false;
			foreach (var b in o.Behaviours)
				received |= Send(b, name, arg);
			return received;
		}

		internal static bool Send(MonoBehaviour b, string name, object arg = null)
		{
			var key = (b.GetType(), name);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return false;
			try
			{
				m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
			return true;
		}

		// As Unity's console does, an exception in a message is logged and the frame goes on.
		static void Report(System.Exception e) => Debug.LogError(e.GetType().Name + ": " + e.Message);
	}
}
