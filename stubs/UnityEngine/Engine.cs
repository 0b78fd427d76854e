// Stand-in for the Unity engine (UnityEngine): its objects, components and the frame loop, not the engine itself.
// Only the members that the game's scripts and the example call; Host is the host's side: scenes, frames and input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (a is null || a.destroyed) && (b is null || b.destroyed);
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be copied here, because the cast throws for anything else;
			// Unity also accepts a component, cloning its GameObject and returning the copied
			// component.
			GameObject clone = Host.Clone((GameObject)original, null);
			clone.name += "(Clone)";
			Host.Wake(clone);
			return clone;
		}

		/// <summary>
		/// Destroying a component throws here because of the cast, whereas Unity removes just that
		/// component; a GameObject is killed, with its children, at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj) => Host.doomed.Add((GameObject)obj);
		public static void DontDestroyOnLoad(Object obj) => ((GameObject)obj).kept = true;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true, kept;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive(value); }

		public void SetActive(bool value)
		{
			// Only Awake is sent here, and only to behaviours not yet woken; Unity also sends
			// OnEnable and OnDisable when an object is switched on or off.
			activeSelf = value;
			Host.Wake(this);
		}

		public void SetActiveRecursively(bool value)
		{
			SetActive(value);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(value);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			foreach (FieldInfo field in typeof(T).GetFields())
				if (field.FieldType == typeof(GUIStyle) && field.GetValue(component) == null) field.SetValue(component, new GUIStyle());
			components.Add(component);
			if (!Host.building) Host.Wake(this);
			return component;
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public AudioSource audio => GetComponent<AudioSource>();
		public Light light => GetComponent<Light>();
		public Renderer renderer => GetComponent<Renderer>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		internal Component Copy() => (Component)MemberwiseClone();
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public static void print(object message) => Debug.Log(message);

		public void StartCoroutine(string methodName)
		{
			IEnumerator routine = (IEnumerator)Host.Send(this, methodName);
			if (routine.MoveNext()) Host.coroutines.Add((this, routine));
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition, eulerAngles;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public Vector3 position
		{
			// World position is just the parent's position plus the local one, whereas Unity also
			// applies the parent's rotation and scale.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		/// <summary>
		/// Angles are summed axis by axis, whereas Unity's Rotate composes the new rotation with
		/// the current one; the two agree in simple cases, such as turns about y alone while x and
		/// z are zero.
		/// </summary>
		public void Rotate(Vector3 angles) => eulerAngles = eulerAngles + angles;
		public void RotateAround(Vector3 axis, float angle) => Rotate(axis * (angle * 180 / Mathf.PI));
	}

	public class HideInInspector : Attribute { }

	public record GuiCall(string kind, Rect rect, string text, Texture image)
	{
		public override string ToString() => $"{kind} ({rect.x:0},{rect.y:0},{rect.width:0},{rect.height:0}) " + (image == null ? text : $"{image.name} {image.width}x{image.height}");
	}

	// The host's side, not Unity's: the scenes of the build list, the frame loop and the input of one frame.
	public static class Host
	{
		public static readonly List<string> Printed = new List<string>();
		public static List<GuiCall> Calls = new List<GuiCall>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		internal static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
		internal static List<(string name, Action build)> scenes = new List<(string, Action)>();
		internal static int pendingLevel = -1;
		internal static bool building;
		internal static Vector2? click;
		internal static Vector2 drag;
		internal static List<Rect> windows = new List<Rect>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		public static void AddScene(string name, Action build) => scenes.Add((name, build));

		public static void Print(string line)
		{
			Printed.Add(line);
			Console.WriteLine(line);
		}

		// A fresh engine: no objects, time at 0, PlayerPrefs read from the file (none: kept in memory only).
		public static void Reset(string prefsFile)
		{
			foreach (GameObject o in objects.ToArray()) Kill(o);
			objects.Clear(); doomed.Clear(); coroutines.Clear(); touching.Clear(); Printed.Clear(); Calls.Clear(); windows.Clear();
			pendingLevel = -1;
			Time.time = 0;
			Time.timeScale = 1;
			Application.loadedLevel = -1;
			PlayerPrefs.Load(prefsFile);
		}

		public static void Frame()
		{
			// Every frame lasts exactly timeScale / 30 seconds here, whereas Unity measures
			// deltaTime from the real time that has passed.
			Time.deltaTime = Time.timeScale / 30f;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Live(false))
			{
				b.started = true;
				Send(b, "Start");
			}
			Triggers();
			Each("Update");
			foreach (var c in coroutines.ToArray())
				if (c.owner == null || !(c.routine.Current is WWW www && !www.isDone) && !c.routine.MoveNext()) coroutines.Remove(c);
			Each("LateUpdate");
			windows = Calls.Where(c => c.kind == "Window").Select(c => c.rect).ToList();
			Calls = new List<GuiCall>();
			GUI.offset = Vector2.zero;
			Each("OnGUI");
			click = null;
			EndOfFrame();
		}

		public static void Key(KeyCode key)
		{
			Input.down = key;
			Frame();
			Input.down = KeyCode.None;
			Input.up = key;
			Frame();
			Input.up = KeyCode.None;
		}

		public static void Click(float x, float y)
		{
			click = new Vector2(x, y);
			Frame();
		}

		// A swipe from the middle of the screen, in screen pixels from the top left; touches count from the bottom left.
		// The finger moves over four frames, a quarter of the way in each, as on a device.
		public static void Swipe(float dx, float dy)
		{
			Vector2 start = new Vector2(Screen.width / 2, Screen.height / 2);
			for (int step = 0; step <= 5; step++)
			{
				float part = Math.Min(step, 4) / 4f;
				TouchPhase phase = step == 0 ? TouchPhase.Began : step == 5 ? TouchPhase.Ended : TouchPhase.Moved;
				Input.touches = new[] { new Touch { phase = phase, position = new Vector2(start.x + dx * part, start.y - dy * part) } };
				drag = phase == TouchPhase.Moved ? new Vector2(dx / 4, dy / 4) : Vector2.zero;
				Frame();
			}
			Input.touches = new Touch[0];
		}

		internal static object Send(MonoBehaviour b, string message, params object[] args)
		{
			Type type = b.GetType();
			if (!messages.TryGetValue((type, message), out MethodInfo method))
				messages[(type, message)] = method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		static IEnumerable<MonoBehaviour> Live(bool started) =>
			objects.Where(o => o.activeInHierarchy && !o.destroyed).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.started == started && b.awoken).ToList();

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Live(true)) if (b.gameObject.activeInHierarchy) Send(b, message);
		}

		internal static void Wake(GameObject o)
		{
			if (!o.activeInHierarchy || building) return;
			foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
			{
				b.awoken = true;
				Send(b, "Awake");
			}
			foreach (Transform child in o.transform.children.ToArray()) Wake(child.gameObject);
		}

		internal static GameObject Clone(GameObject original, Transform parent)
		{
			GameObject clone = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
			clone.transform.parent = parent;
			clone.transform.localPosition = original.transform.localPosition;
			clone.transform.eulerAngles = original.transform.eulerAngles;
			foreach (Component c in original.components.Skip(1))
			{
				// MemberwiseClone copies shallowly, so lists, arrays and object references stay
				// shared with the original; Unity's Instantiate copies serialized collections and
				// points references inside the copied hierarchy at the clones.
				Component copy = c.Copy();
				copy.gameObject = clone;
				if (copy is MonoBehaviour b) b.awoken = b.started = false;
				clone.components.Add(copy);
			}
			foreach (Transform child in original.transform.children.ToArray()) Clone(child.gameObject, clone.transform);
			return clone;
		}

		static void Kill(GameObject o)
		{
			o.destroyed = true;
			foreach (Component c in o.components) c.destroyed = true;
			objects.Remove(o);
			foreach (Transform child in o.transform.children.ToArray()) Kill(child.gameObject);
		}

		static void EndOfFrame()
		{
			foreach (GameObject o in doomed.ToArray()) Kill(o);
			doomed.Clear();
			if (pendingLevel < 0) return;
			int level = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject o in objects.ToArray()) if (!Root(o).kept) Kill(o);
			coroutines.RemoveAll(c => c.owner == null);
			building = true;
			scenes[level].build();
			building = false;
			Application.loadedLevel = level;
			foreach (GameObject o in objects.ToArray()) Wake(o);
			EndOfFrame();
		}

		static GameObject Root(GameObject o) => o.transform.parent == null ? o : Root(o.transform.parent.gameObject);

		static void Triggers()
		{
			BoxCollider[] boxes = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<BoxCollider>().ToArray();
			var now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Length; i++)
				for (int j = i + 1; j < boxes.Length; j++)
					if (boxes[i].Overlaps(boxes[j])) now.Add((boxes[i], boxes[j]));
			foreach (var pair in now.Except(touching)) Tell(pair, "OnTriggerEnter");
			foreach (var pair in touching.Except(now)) if (pair.Item1 != null && pair.Item2 != null && pair.Item1.gameObject.activeInHierarchy && pair.Item2.gameObject.activeInHierarchy) Tell(pair, "OnTriggerExit");
			touching = now;
		}

		static void Tell((BoxCollider a, BoxCollider b) pair, string message)
		{
			foreach (MonoBehaviour m in pair.a.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, message, pair.b);
			foreach (MonoBehaviour m in pair.b.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(m, message, pair.a);
		}
	}
}
