// Stand-in for Unity's UI and event system (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.EventSystems): the components keep their state; a Button runs its onClick listeners
// when the host clicks it.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> m_Listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) => m_Listeners.Add(call);
		public void Invoke() { foreach (UnityAction a in m_Listeners.ToArray()) a(); }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public bool raycastTarget = true;
		public RectTransform rectTransform => transform as RectTransform;
	}

	public sealed class Text : Graphic
	{
		public string text = string.Empty;
	}

	public sealed class Image : Graphic
	{
		public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }

		public Sprite sprite;
		public Sprite overrideSprite;
		public FillMethod fillMethod;
		public float fillAmount = 1f;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public sealed class Button : Selectable
	{
		public Events.UnityEvent onClick { get; } = new Events.UnityEvent();

		/// <summary>As a tap: ignored unless the button is active, enabled and interactable, and the
		/// Graphic on its object (if any) is a raycast target.</summary>
		public bool Click()
		{
			Graphic graphic = GetComponent<Graphic>();
			if (!gameObject.activeInHierarchy || !enabled || !interactable || (graphic != null && !graphic.raycastTarget)) return false;
			onClick.Invoke();
			return true;
		}
	}

	public sealed class ScrollRect : Behaviour { }
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData { }
	public class PointerEventData : BaseEventData { }

	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }

	public sealed class EventSystem : Behaviour
	{
		public int pixelDragThreshold = 10;
	}
}
