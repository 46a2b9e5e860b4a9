// Stand-in for the Unity engine's player loop: scene loading from registered builders, Awake/Start,
// FixedUpdate and trigger physics, Update, coroutines, Invoke, tweens, LateUpdate, visibility and
// the end-of-frame scene load. The player program and the tests drive it; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int frame;
		internal bool done;
	}

	public static class Engine
	{
		public const float FrameTime = 0.02f;
		/// <summary>How far ahead of Camera.main a renderer counts as visible.</summary>
		public const float ViewDistance = 60;

		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static readonly List<Transform> Roots = new List<Transform>();
		public static readonly List<string> LogLines = new List<string>();
		public static readonly List<string> Errors = new List<string>();
		public static int SceneIndex { get; private set; } = -1;
		public static bool QuitRequested { get; internal set; }
		static int FrameCount;

		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<GameObject> toDestroy = new List<GameObject>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int? pendingLoad;
		internal static AsyncOperation pendingAsync;
		internal static double time, fixedTime;
		static bool building;

		class Invocation { public MonoBehaviour owner; public string method; public double at; public float repeat; }

		public static void RegisterScene(int buildIndex, Action build) => scenes[buildIndex] = build;

		public static void Log(string line)
		{
			LogLines.Add(line);
			Console.WriteLine(line);
		}

		/// <summary>Clears every scene object, timer, input and log line (the registered scenes stay).</summary>
		public static void Reset()
		{
			Unload();
			LogLines.Clear();
			Errors.Clear();
			SceneIndex = -1;
			QuitRequested = false;
			time = fixedTime = 0;
			Time.timeScale = 1;
			Input.Clear();
		}

		static void Unload()
		{
			foreach (var o in Objects.ToList()) MarkDestroyed(o);
			Objects.Clear();
			Roots.Clear();
			coroutines.Clear();
			invokes.Clear();
			toDestroy.Clear();
			touching.Clear();
			LeanTween.cancelAll(false);
			pendingLoad = null;
			pendingAsync = null;
		}

		public static void LoadScene(int buildIndex)
		{
			Unload();
			SceneIndex = buildIndex;
			building = true;
			try { scenes[buildIndex](); }
			finally { building = false; }
			Log("scene " + buildIndex);
			foreach (var o in Objects.ToList())
				if (o.activeInHierarchy) AwakeObject(o);
		}

		internal static void RequestLoad(int buildIndex) => pendingLoad = buildIndex;

		internal static void Register(GameObject o)
		{
			Objects.Add(o);
			Roots.Add(o.transform);
		}

		internal static void Added(Component component)
		{
			if (component is MonoBehaviour && !building && Objects.Contains(component.gameObject) && component.gameObject.activeInHierarchy)
				AwakeObject(component.gameObject);
		}

		static IEnumerable<GameObject> Tree(GameObject o) =>
			new[] { o }.Concat(o.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

		internal static void ActivationChanged(GameObject o, bool wasActive)
		{
			if (!Objects.Contains(o) || wasActive == o.activeInHierarchy) return;
			foreach (var x in Tree(o).ToList())
			{
				if (wasActive) coroutines.RemoveAll(c => ReferenceEquals(c.owner.gameObject, x));
				else if (x.activeInHierarchy && !building) AwakeObject(x);
			}
		}

		/// <summary>
		/// Only Awake is called; unlike Unity, no OnEnable follows it, and disabling or
		/// deactivating never sends OnDisable.
		/// </summary>
		static void AwakeObject(GameObject o)
		{
			foreach (var mb in o.components.OfType<MonoBehaviour>().ToList())
			{
				if (mb.awoken || mb.destroyed || !o.activeInHierarchy) continue;
				mb.awoken = true;
				Call(mb, "Awake", null);
			}
		}

		// ---- messages ----

		static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var found)) return found;
			for (var t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1)
					.OrderBy(m => m.GetParameters().Length).FirstOrDefault();
			return methods[(type, name)] = found;
		}

		/// <summary>Calls a message by name, public or not, with or without its argument; an IEnumerator runs as a coroutine.</summary>
		internal static bool Call(MonoBehaviour mb, string name, object argument)
		{
			var method = Method(mb.GetType(), name);
			if (method == null) return false;
			try
			{
				var result = method.Invoke(mb, method.GetParameters().Length == 0 ? null : new[] { argument });
				if (result is IEnumerator routine) StartCoroutine(mb, routine);
			}
			catch (TargetInvocationException e) { Fail(mb, name, e.InnerException); }
			return true;
		}

		static void Fail(MonoBehaviour mb, string name, Exception e)
		{
			string line = $"{mb.GetType().Name}.{name}: {e.GetType().Name}: {e.Message}";
			Errors.Add(line);
			Console.Error.WriteLine("error " + line);
		}

		/// <summary>Sends a message to every script on the object, enabled or not.</summary>
		public static void SendMessage(GameObject o, string name, object argument = null)
		{
			foreach (var mb in o.components.OfType<MonoBehaviour>().ToList())
				if (!mb.destroyed) Call(mb, name, argument);
		}

		static void Broadcast(string name, bool started)
		{
			foreach (var o in Objects.ToList())
				foreach (var mb in o.components.OfType<MonoBehaviour>().ToList())
				{
					if (mb.destroyed || !o.activeInHierarchy || !mb.enabled || !mb.awoken || mb.started != started) continue;
					if (!started) mb.started = true;
					Call(mb, name, null);
				}
		}

		// ---- coroutines and Invoke ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner, routine = routine, frame = FrameCount };
			if (owner.gameObject.activeInHierarchy && Step(c)) coroutines.Add(c);
			return c;
		}

		static bool Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) return false;
			}
			catch (Exception e) { Fail(c.owner, "coroutine", e); return false; }
			c.frame = FrameCount;
			// Only WaitForSeconds delays a coroutine here; any other yielded value, including a
			// Coroutine or WaitForFixedUpdate, resumes it on the next frame, where Unity waits for
			// that routine to finish or for the next fixed step.
			c.resumeAt = c.routine.Current is WaitForSeconds w ? time + w.seconds - 1e-6 : 0;
			return true;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (var c in coroutines.Where(c => c.owner == owner)) c.done = true;
			coroutines.RemoveAll(c => c.owner == owner);
		}

		static void RunCoroutines()
		{
			foreach (var c in coroutines.ToList())
			{
				if (c.done || c.frame == FrameCount || time < c.resumeAt) continue;
				if (!c.owner || !c.owner.gameObject.activeInHierarchy || !Step(c)) { c.done = true; coroutines.Remove(c); }
			}
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat) =>
			invokes.Add(new Invocation { owner = owner, method = method, at = time + delay - 1e-6, repeat = repeat });

		internal static void CancelInvoke(MonoBehaviour owner, string method) =>
			invokes.RemoveAll(i => i.owner == owner && i.method == method);

		internal static bool IsInvoking(MonoBehaviour owner, string method) =>
			invokes.Any(i => i.owner == owner && i.method == method);

		static void RunInvokes()
		{
			foreach (var i in invokes.ToList())
			{
				if (!invokes.Contains(i) || time < i.at) continue;
				if (i.repeat > 0) i.at += i.repeat; else invokes.Remove(i);
				if (i.owner) Call(i.owner, i.method, null);
				else invokes.Remove(i);
			}
		}

		// ---- the frame ----

		public static void RunFor(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames && !QuitRequested; i++) Frame();
		}

		public static void Frame()
		{
			FrameCount++;
			float scaled = FrameTime * Time.timeScale;
			time += scaled;
			Time.deltaTime = Time.fixedDeltaTime;
			Broadcast("Start", false);
			while (fixedTime + Time.fixedDeltaTime <= time + 1e-6)
			{
				fixedTime += Time.fixedDeltaTime;
				Broadcast("FixedUpdate", true);
				Physics();
			}
			Time.deltaTime = scaled;
			Broadcast("Update", true);
			RunInvokes();
			RunCoroutines();
			LeanTween.Update(scaled, FrameTime);
			Broadcast("LateUpdate", true);
			Visibility();
			foreach (var o in toDestroy.ToList()) DestroyNow(o);
			toDestroy.Clear();
			if (pendingAsync != null)
			{
				// An async load here reaches 0.9 after one frame and loads on the first frame that
				// finds allowSceneActivation true, while Unity's progress follows the actual
				// loading.
				if (pendingAsync.progress < 0.9f) pendingAsync.progress = 0.9f;
				else if (pendingAsync.allowSceneActivation) { pendingAsync.progress = 1; pendingLoad = pendingAsync.sceneIndex; }
			}
			if (pendingLoad is int next) LoadScene(next);
		}

		/// <summary>
		/// Only OnTriggerEnter is sent, unlike Unity, which also sends OnTriggerStay, OnTriggerExit
		/// and collision messages; overlaps are axis-aligned bounds tests.
		/// </summary>
		static void Physics()
		{
			var now = new HashSet<(Collider, Collider)>();
			var entered = new List<(Collider, Collider)>();
			foreach (var body in Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null).ToList())
			{
				body.Step(Time.fixedDeltaTime);
				var own = body.GetComponent<Collider>();
				if (own == null || !own.enabled) continue;
				foreach (var o in Objects.Where(o => o != body.gameObject && o.activeInHierarchy))
					foreach (var other in o.GetComponents<Collider>())
					{
						if (!other.enabled || !(other.isTrigger || own.isTrigger) || !own.bounds.Intersects(other.bounds)) continue;
						now.Add((own, other));
						if (!touching.Contains((own, other))) entered.Add((own, other));
					}
			}
			touching = now;
			foreach (var (own, other) in entered)
			{
				if (other.gameObject.activeInHierarchy) SendMessage(other.gameObject, "OnTriggerEnter", own);
				if (own.gameObject.activeInHierarchy) SendMessage(own.gameObject, "OnTriggerEnter", other);
			}
		}

		/// <summary>
		/// Visible here means only lying 0 to 60 units ahead of Camera.main along z, not Unity's
		/// test against the camera's view frustum.
		/// </summary>
		static void Visibility()
		{
			var camera = Camera.main;
			foreach (var o in Objects.Where(o => o.activeInHierarchy).ToList())
			{
				var r = o.GetComponent<Renderer>();
				if (r == null) continue;
				float ahead = camera ? o.transform.position.z - camera.transform.position.z : -1;
				bool visible = r.enabled && ahead >= 0 && ahead <= ViewDistance;
				if (visible == r.visible) continue;
				r.visible = visible;
				SendMessage(o, visible ? "OnBecameVisible" : "OnBecameInvisible");
			}
		}

		// ---- instantiate and destroy ----

		internal static Object Clone(Object original)
		{
			if (original is Component c)
			{
				var copy = (GameObject)Clone(c.gameObject);
				return copy.components[c.gameObject.components.IndexOf(c)];
			}
			var result = CloneTree((GameObject)original, null);
			result.name = original.name + "(Clone)";
			if (result.activeInHierarchy && !building)
				foreach (var o in Tree(result).ToList()) if (o.activeInHierarchy) AwakeObject(o);
			return result;
		}

		static GameObject CloneTree(GameObject source, Transform parent)
		{
			var o = new GameObject(source.name, source.transform is RectTransform, true) { tag = source.tag, activeSelf = source.activeSelf };
			if (parent != null) o.transform.parent = parent;
			o.transform.localPosition = source.transform.localPosition;
			o.transform.localRotation = source.transform.localRotation;
			o.transform.localScale = source.transform.localScale;
			foreach (var component in source.components.Skip(1)) o.components.Add(component.CloneFor(o));
			foreach (var child in source.transform.children) CloneTree(child.gameObject, o.transform);
			return o;
		}

		internal static void Destroy(Object obj)
		{
			// A component is removed at once here, while Unity delays a component's destruction,
			// like a GameObject's, until after the current Update loop.
			if (obj is GameObject o) toDestroy.Add(o);
			else if (obj is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
		}

		static void DestroyNow(GameObject o)
		{
			if (o.destroyed) return;
			o.transform.Siblings.Remove(o.transform);
			foreach (var x in Tree(o).ToList())
			{
				MarkDestroyed(x);
				Objects.Remove(x);
			}
		}

		static void MarkDestroyed(GameObject o)
		{
			o.destroyed = true;
			foreach (var c in o.components) c.destroyed = true;
			coroutines.RemoveAll(c => ReferenceEquals(c.owner.gameObject, o));
		}

		// ---- input for the player and the tests ----

		/// <summary>Clicks (in the next frame's event pass, after its Starts) the first active, visible button of that name whose Button is enabled.</summary>
		public static bool Click(string name)
		{
			Broadcast("Start", false);
			var button = Objects.Where(o => o.name == name && o.activeInHierarchy && Shown(o))
				.Select(o => o.GetComponent<UI.Button>()).FirstOrDefault(b => b != null && b.enabled);
			button?.onClick.Invoke();
			return button != null;
		}

		/// <summary>Shown unless it or a parent is scaled to zero or, for UI, its place is off the screen.</summary>
		public static bool Shown(GameObject o)
		{
			var p = o.transform.position;
			return (!(o.transform is RectTransform) || (Math.Abs(p.x) < Screen.width / 2f && Math.Abs(p.y) < Screen.height / 2f)) && Scaled(o.transform);
		}

		static bool Scaled(Transform t) => t.localScale.x != 0 && t.localScale.y != 0 && (t.parent is null || Scaled(t.parent));

		/// <summary>Drags a scroll view's content by dy, as its BeginDrag and EndDrag events deliver it.</summary>
		public static bool Drag(string name, float dy)
		{
			var o = GameObject.Find(name);
			var scroll = o?.transform.parent?.GetComponent<UI.ScrollRect>();
			if (o == null || (scroll != null && !scroll.enabled)) return false;
			SendMessage(o, "StartDrag");
			var p = o.transform.localPosition;
			o.transform.localPosition = new Vector3(p.x, p.y + dy, p.z);
			SendMessage(o, "EndDrag");
			return true;
		}
	}
}
