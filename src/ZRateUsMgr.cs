using UnityEngine;

/// <summary>
/// Asks for a rating in a native dialog; YES opens the store page.
/// </summary>
public class ZRateUsMgr : ZSingleton<ZRateUsMgr>
{
	public void ShowRateUs ()
	{
		MobileNativeDialog _dialog = new MobileNativeDialog ("Rate Us", "Enjoying the game? Please rate us!");
		_dialog.OnComplete += OnRateUsClose;
	}

	void OnRateUsClose (MNDialogResult result)
	{
		if (result == MNDialogResult.YES) {
			RateUs ();
		}
	}

	public void RateUs ()
	{
		Application.OpenURL (ZGameMgr.instance.RATEUS_URL_ANDROID);
	}
}
