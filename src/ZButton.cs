using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Hands its pointer down and up to the ZGameScene it sits under.
/// </summary>
public class ZButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public void OnPointerDown (PointerEventData eventData)
	{
		ZGameScene _scene = GetComponentInParent<ZGameScene> ();
		if (_scene != null) {
			_scene.OnButtonDown (this);
		}
	}

	public void OnPointerUp (PointerEventData eventData)
	{
		ZGameScene _scene = GetComponentInParent<ZGameScene> ();
		if (_scene != null) {
			_scene.OnButtonUp (this);
		}
	}
}
