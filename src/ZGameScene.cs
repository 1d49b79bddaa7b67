using UnityEngine;

/// <summary>
/// A screen that ZGameMgr shows by name; its ZButtons hand it their presses.
/// </summary>
public abstract class ZGameScene : MonoBehaviour
{
	public abstract void OnButtonUp (ZButton button);

	public abstract void OnButtonDown (ZButton button);
}
