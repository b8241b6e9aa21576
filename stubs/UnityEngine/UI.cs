// Stand-in for the engine's UI package (UnityEngine.UI, EventSystems, Events): components that keep their values; a button runs its listeners when the host taps it.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	[Serializable]
	public class UnityEvent
	{
		List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void Invoke() { foreach (UnityAction a in calls.ToArray()) a(); }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}
	public class Text : Graphic
	{
		public string text = string.Empty;
		public int fontSize = 14;
	}
	public class Image : Graphic
	{
		public Sprite overrideSprite;
	}
	public class Selectable : Behaviour
	{
		public bool interactable = true;
		public Image image { get { return GetComponent<Image>(); } }
	}
	public class Button : Selectable
	{
		[Serializable] public class ButtonClickedEvent : Events.UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
	public class Scrollbar : Selectable
	{
		public float value;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventTrigger : MonoBehaviour { }
}

namespace UnityEngine.SceneManagement
{
	// Imported by the scripts only.
	internal static class SceneManagementNamespace { }
}

namespace UnityEngine.SocialPlatforms
{
	// Imported by the scripts only.
	internal static class SocialPlatformsNamespace { }
}
