// Stand-in for Unity's sound, animation and rendering components (AudioSource, AudioClip,
// AudioListener, Animation, AnimationState, Renderer, Material, Texture): they keep what is played and
// shown, and make no sound or picture.
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>A blank named texture.</summary>
	public class Texture : Object {
		public Texture(string name) { this.name = name; }
	}

	public class Material : Object {
		public Texture mainTexture;
		public Color color = Color.white;
	}

	public class Renderer : Component {
		Material material_;
		public Material material { get => material_ ??= new Material(); set => material_ = value; }
	}

	/// <summary>A blank named clip of the given length in seconds.</summary>
	public class AudioClip : Object {
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		float start, end = -1;
		/// <summary>True from Play until the clip's length has passed in real time, or until Stop.</summary>
		public bool isPlaying => clip != null && (loop ? end >= 0 : Time.realtimeSinceStartup < end);
		public void Play() { PlayDelayed(0); }
		public void PlayDelayed(float delay) {
			start = Time.realtimeSinceStartup + delay;
			end = start + (clip == null ? 0 : clip.length);
		}
		public void Stop() { end = -1; }
	}

	public class AnimationState {
		public string name;
		public float length;
		public float speed = 1;
		public float normalizedTime;
	}

	/// <summary>Clips are added by the scene with their lengths; Play only records which one runs.</summary>
	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing { get; private set; }
		public AnimationState this[string name] => states.TryGetValue(name, out AnimationState s) ? s : null;
		public void AddClip(string name, float length) { states[name] = new AnimationState { name = name, length = length }; }
		public bool Play(string name) {
			playing = name;
			return states.ContainsKey(name);
		}
	}
}
