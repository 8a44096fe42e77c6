// Helpers for building the scenes in code, as their scene files would hold them.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Example {
	static class Build {
		/// <summary>
		/// Creates the object with the given component types, puts it under parent when one is
		/// given, then sets it active or inactive, and returns it so calls can chain, as in
		/// Obj("x").At(0, 0, 0).
		/// </summary>
		public static GameObject Obj(string name, GameObject parent = null, bool active = true, params Type[] types) {
			var o = new GameObject(name, types);
			if (parent != null) o.transform.parent = parent.transform;
			o.SetActive(active);
			return o;
		}

		/// <summary>
		/// A UI object differs from Obj only in carrying a RectTransform from creation, and it also
		/// defaults to active.
		/// </summary>
		public static GameObject Ui(string name, GameObject parent, bool active = true) => Obj(name, parent, active, typeof(RectTransform));

		/// <summary>
		/// The setter runs right after the component is added and before it is returned, so its
		/// fields can be filled inline. With no setter, the bare component is returned.
		/// </summary>
		public static T Add<T>(this GameObject o, Action<T> set = null) where T : Component {
			T c = o.AddComponent<T>();
			set?.Invoke(c);
			return c;
		}

		public static GameObject At(this GameObject o, float x, float y, float z) {
			o.transform.localPosition = new Vector3(x, y, z);
			return o;
		}

		public static GameObject Btn(string name, GameObject parent, params Action[] calls) {
			GameObject o = Ui(name, parent);
			Button b = o.Add<Button>();
			foreach (Action a in calls) b.onClick.AddListener(a);
			return o;
		}

		public static Text Txt(string name, GameObject parent, bool active = true, string text = "") =>
			Ui(name, parent, active).Add<Text>(t => t.text = text);

		public static Animation Anim(GameObject o, params string[] clips) {
			Animation a = o.Add<Animation>();
			foreach (string c in clips) {
				string[] p = c.Split(':');
				// Each entry is "name" or "name:length", with the length parsed in the invariant
				// culture so a dot always marks decimals. "kick btn:0.4" gives clip "kick btn" of
				// 0.4, and a bare name gets length 1.
				a.AddClip(p[0], p.Length > 1 ? float.Parse(p[1], System.Globalization.CultureInfo.InvariantCulture) : 1f);
			}
			return a;
		}

		/// <summary>
		/// A null clip name leaves the source without a clip. Otherwise the source gets a new clip
		/// of that name and length.
		/// </summary>
		public static AudioSource Source(GameObject o, string clip, float length = 0.5f) =>
			o.Add<AudioSource>(s => s.clip = clip == null ? null : new AudioClip(clip, length));

		/// <summary>
		/// Names count from 1: Textures("bike", 3) gives bike_1, bike_2 and bike_3, so index i
		/// holds suffix i + 1.
		/// </summary>
		public static Texture[] Textures(string prefix, int n) =>
			Enumerable.Range(1, n).Select(i => new Texture(prefix + "_" + i)).ToArray();

		public static AudioClip[] Clips(params string[] names) => names.Select(n => new AudioClip(n, 0.5f)).ToArray();

		public static Material[] Materials(int n) => Enumerable.Range(0, n).Select(i => new Material()).ToArray();

		public static GameObject Model(string name, GameObject parent, Texture texture, bool active = true) {
			GameObject o = Obj(name, parent, active);
			o.Add<Renderer>().material.mainTexture = texture;
			return o;
		}

		/// <summary>A box around the object: full length along x, height and width along z.</summary>
		public static BoxCollider Box(GameObject o, float length, float width, bool trigger = false) =>
			o.Add<BoxCollider>(b => { b.center = new Vector3(0, 0.25f, 0); b.size = new Vector3(length, 0.6f, width); b.isTrigger = trigger; });

		/// <summary>
		/// Names count from 1, as in Textures, and the objects start inactive unless active is
		/// passed.
		/// </summary>
		public static GameObject[] Many(string prefix, GameObject parent, int n, bool active = false) =>
			Enumerable.Range(1, n).Select(i => Obj(prefix + "_" + i, parent, active)).ToArray();
	}
}
