// Stand-in for Unity's UI (UnityEngine.UI Text, Image, Button) and the SocialPlatforms namespace that
// canvas_menu names: plain data, nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public float fillAmount = 1;
		public Color color = Color.white;
	}

	/// <summary>A button: Host.Click runs its listeners in the order the scene added them.</summary>
	public class Button : Behaviour {
		public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();
		public class ButtonClickedEvent {
			internal readonly List<Action> listeners = new List<Action>();
			public void AddListener(Action call) { listeners.Add(call); }
		}
	}
}

namespace UnityEngine.SocialPlatforms {
	/// <summary>Only here so that the namespace exists; nothing uses it.</summary>
	public interface ISocialPlatform { }
}
