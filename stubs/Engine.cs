// Stand-in for the Unity player loop: the loaded scene's objects, messages found by reflection
// (private ones and base classes' included), Invoke timers on scaled time, scene loading, rigidbody
// motion and trigger boxes. The host side that drives it is Host.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	internal class PendingInvoke {
		public MonoBehaviour target;
		public string method;
		public float due;
		public long order;
	}

	internal static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static string pending_load;
		static long invoke_count;

		static MethodInfo Method(Type type, string name) {
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name);
			return methods[(type, name)] = found;
		}

		/// <summary>Calls the message if the component has it; an exception is reported and the frame goes on, as in Unity.</summary>
		internal static void Send(Component c, string message, params object[] args) {
			MethodInfo m = Method(c.GetType(), message);
			if (m == null) return;
			try { m.Invoke(c, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Report(c.GetType().Name + "." + message, e.InnerException); }
		}

		/// <summary>Logs a script's exception, as Unity does, and keeps it in Host.errors.</summary>
		internal static void Report(string where, Exception e) {
			string line = where + ": " + e.GetType().Name + ": " + e.Message;
			UnityHost.Host.errors.Add(line);
			Console.Error.WriteLine("exception in " + line);
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float time) {
			invokes.Add(new PendingInvoke { target = target, method = method, due = Time.time + time, order = invoke_count++ });
		}

		static bool Running(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy;

		static List<MonoBehaviour> Behaviours() =>
			objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		internal static void Frame(float dt) {
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += dt;
			List<MonoBehaviour> list = Behaviours().Where(Running).ToList();
			foreach (MonoBehaviour b in list)
				if (!b.started && Running(b)) { b.started = true; Send(b, "Start"); }
			Physics.Step();
			foreach (MonoBehaviour b in list) if (Running(b)) Send(b, "Update");
			FireInvokes();
			foreach (MonoBehaviour b in list) if (Running(b)) Send(b, "LateUpdate");
			foreach (MonoBehaviour b in list) if (Running(b)) Send(b, "OnGUI");
			foreach (AsyncOperation op in loads.ToArray()) op.Step(dt);
			Input.EndFrame();
			if (pending_load != null) Load(pending_load);
		}

		static void FireInvokes() {
			for (int guard = 0; guard < 1000; guard++) {
				PendingInvoke next = invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ThenBy(i => i.order).FirstOrDefault();
				if (next == null) return;
				invokes.Remove(next);
				MethodInfo m = Method(next.target.GetType(), next.method);
				if (m == null) Console.Error.WriteLine("Invoke: no method " + next.method);
				else Send(next.target, next.method);
			}
		}

		/// <summary>Drops the scene's objects and their Invokes, then builds the scene registered under name.</summary>
		internal static void Load(string name) {
			pending_load = null;
			if (!scenes.TryGetValue(name, out Action build)) {
				Console.Error.WriteLine("Level '" + name + "' is not in the build");
				return;
			}
			// OnDestroy goes to every behaviour, inactive and disabled ones included, unlike
			// Unity, which calls it only on objects that were once active.
			foreach (MonoBehaviour b in Behaviours()) Send(b, "OnDestroy");
			objects.Clear();
			invokes.Clear();
			loads.Clear();
			touching.Clear();
			Application.loadedLevelName = name;
			build();
			UnityHost.Host.Loaded?.Invoke(name);
		}

		internal static IEnumerable<T> Active<T>() where T : class =>
			objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>());

		/// <summary>Sends OnTriggerEnter to both objects when a trigger box starts to overlap another box.</summary>
		internal static void Triggers() {
			// Only box colliders are tested and no rigidbody is needed, unlike Unity, which needs
			// one on either side; OnTriggerStay and OnTriggerExit are never sent.
			var boxes = Active<BoxCollider>().Where(b => b.enabled).ToList();
			var now = new HashSet<(Collider, Collider)>();
			foreach (BoxCollider a in boxes.Where(b => b.isTrigger))
				foreach (BoxCollider b in boxes) {
					if (a == b || Root(a.transform) == Root(b.transform) || !a.Overlaps(b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					Send(a.gameObject, "OnTriggerEnter", b);
					if (!b.isTrigger) Send(b.gameObject, "OnTriggerEnter", a);
				}
			touching.Clear();
			touching.UnionWith(now);
		}

		static void Send(GameObject o, string message, Collider other) {
			foreach (MonoBehaviour m in o.components.OfType<MonoBehaviour>().ToArray())
				if (m.enabled) Send(m, message, other);
		}

		static Transform Root(Transform t) => t.parent == null ? t : Root(t.parent);
	}
}
