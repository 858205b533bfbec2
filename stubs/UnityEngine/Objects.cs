// Stand-in for the Unity engine's object model (Object, GameObject, Component, Transform, MonoBehaviour):
// plain objects with no rendering; Engine sends their messages one frame at a time.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Only the given object is kept, so its children are still destroyed on a scene load;
		/// Unity keeps the whole hierarchy of a root object.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed, kept;
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		internal IEnumerable<MonoBehaviour> Behaviours => components.OfType<MonoBehaviour>().ToList();

		/// <summary>
		/// Activating sends nothing: there is no OnEnable, and Awake waits for the next Frame,
		/// whereas Unity calls both during SetActive(true).
		/// </summary>
		public void SetActive(bool value)
		{
			if (!value && activeInHierarchy)
				Engine.Deactivate(this);
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Awake is not sent here but in the next Engine.Frame; Unity calls it inside
			// AddComponent on an active object.
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);

		public void SendMessage(string methodName, object value = null)
		{
			if (!Engine.SendAll(this, methodName, value))
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	// Position is the parent's position plus localPosition; rotation and scale are not inherited.
	public class Transform : Component
	{
		readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public Vector3 localPosition, eulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform newParent)
		{
			parent?.children.Remove(this);
			parent = newParent;
			newParent?.children.Add(this);
		}

		public Vector3 forward => Rotate(new Vector3(0, 0, 1));
		public Vector3 right => Rotate(new Vector3(1, 0, 0));
		public Vector3 up => Rotate(new Vector3(0, 1, 0));

		public void Translate(float x, float y, float z) => position += right * x + up * y + forward * z;

		// Unity's order: about z, then x, then y.
		Vector3 Rotate(Vector3 v)
		{
			Vector3 a = eulerAngles * Mathf.Deg2Rad;
			float sx = System.MathF.Sin(a.x), cx = System.MathF.Cos(a.x), sy = System.MathF.Sin(a.y), cy = System.MathF.Cos(a.y);
			float sz = System.MathF.Sin(a.z), cz = System.MathF.Cos(a.z);
			v = new Vector3(v.x * cz - v.y * sz, v.x * sz + v.y * cz, v.z);
			v = new Vector3(v.x, v.y * cx - v.z * sx, v.y * sx + v.z * cx);
			return new Vector3(v.x * cy + v.z * sy, v.y, v.z * cy - v.x * sy);
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get => on;
			set
			{
				if (on && !value && this is MonoBehaviour m && m.awake && gameObject.activeInHierarchy)
					Engine.Send(m, "OnDisable");
				on = value;
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(coroutine);
			Engine.Step(coroutine);
			return coroutine;
		}

		public void StopAllCoroutines() => Engine.coroutines.RemoveAll(c => c.owner == this);

		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.now + time));
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resume;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}
