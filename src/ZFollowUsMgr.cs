using UnityEngine;

/// <summary>
/// Opens the game's social links, and shares a screenshot.
/// </summary>
public class ZFollowUsMgr : ZSingleton<ZFollowUsMgr>
{
	public void FollowUs ()
	{
		Application.OpenURL (ZGameMgr.instance.FOLLOWUS_URL_ANDROID);
	}

	public void LikeUs ()
	{
		Application.OpenURL (ZGameMgr.instance.LIKEUS_URL_ANDROID);
	}

	public void MoreGames ()
	{
		Application.OpenURL (ZGameMgr.instance.MOREGAMES_URL_ANDROID);
	}

	public void Share ()
	{
		GameScene.instance.ShareScreenshotWithText (string.Empty);
	}
}
