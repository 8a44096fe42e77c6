// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform): plain own code with only what the game's scripts and the
// example use. Messages go through Engine.cs.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject => this;

		/// <summary>Creates the object in the loaded scene; RectTransform in types makes it a UI object.</summary>
		public GameObject(string name, params Type[] types) {
			this.name = name;
			transform = Array.IndexOf(types, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			transform.gameObject = this;
			Engine.objects.Add(this);
			foreach (Type t in types)
				if (t != typeof(RectTransform)) AddComponent(t);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// No OnEnable or OnDisable is ever sent in this stub, whether from SetActive or from
		/// setting enabled, unlike Unity, which sends both.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type) {
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			// Awake runs at once even when the object is inactive, unlike Unity, which holds it
			// back until the object first becomes active.
			Engine.Send(c, "Awake");
			return c;
		}

		/// <summary>The first component of type T or of a type derived from it.</summary>
		public T GetComponent<T>() where T : class {
			if (transform is T t) return t;
			foreach (Component c in components)
				if (c is T found) return found;
			return null;
		}

		public Renderer renderer => GetComponent<Renderer>();
		public Animation animation => GetComponent<Animation>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();

		/// <summary>An active object by name, or by a path "a/b/c" of names ending at it.</summary>
		public static GameObject Find(string name) {
			string[] parts = name.Trim('/').Split('/');
			foreach (GameObject o in Engine.objects.ToArray()) {
				if (!o.activeInHierarchy || o.name != parts[parts.Length - 1]) continue;
				Transform up = o.transform.parent;
				int i = parts.Length - 2;
				for (; i >= 0 && up != null && up.name == parts[i]; i--) up = up.parent;
				if (i < 0) return o;
			}
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) {
			foreach (GameObject o in Engine.objects.ToArray())
				if (o.activeInHierarchy && o.tag == tag) return o;
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public Renderer renderer => gameObject.renderer;
		public Animation animation => gameObject.animation;
		public Rigidbody rigidbody => gameObject.rigidbody;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		/// <summary>Calls the named method after time seconds of scaled time, even while inactive.</summary>
		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName); }
		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.target == this); }
		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Transform : Component {
		Transform parent_;
		Vector3 local_euler;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }

		public Transform parent {
			get => parent_;
			set {
				parent_?.children.Remove(this);
				parent_ = value;
				value?.children.Add(this);
			}
		}
		public Vector3 position {
			// Parent rotation and scale are ignored: the world position is the parent's plus the
			// local offset, unlike Unity.
			get => parent_ == null ? localPosition : parent_.position + localPosition;
			set => localPosition = parent_ == null ? value : value - parent_.position;
		}
		public Vector3 localEulerAngles { get => local_euler; set => local_euler = Wrap(value); }
		public Vector3 eulerAngles {
			// Angles add per axis here, where Unity composes rotations; Rotate below adds to the
			// local euler angles the same way.
			get => parent_ == null ? local_euler : Wrap(parent_.eulerAngles + local_euler);
			set => local_euler = Wrap(parent_ == null ? value : value - parent_.eulerAngles);
		}

		static Vector3 Wrap(Vector3 v) => new Vector3(Wrap(v.x), Wrap(v.y), Wrap(v.z));
		static float Wrap(float a) { a %= 360f; return a < 0 ? a + 360f : a; }

		public void Rotate(float x, float y, float z) { localEulerAngles += new Vector3(x, y, z); }
		public Transform FindChild(string name) => children.Find(c => c.name == name);

		public void LookAt(Transform target) {
			Vector3 d = target.position - position;
			float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
			eulerAngles = new Vector3(-(float)(Math.Atan2(d.y, flat) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition;
	}
}
