/*
 * Pause scene whose btn_play release returns to the game scene; other buttons and presses are
 * ignored.
 */
using UnityEngine;

public class PauseScene : ZGameScene {

	public static PauseScene instance;

	private void Awake()
	{
		instance = this;
	}


	public override void OnButtonUp(ZButton button)
	{
		if (button.name == "btn_play")
		{
			ZGameMgr.instance.ShowScene("GameScene");
		}
	}


	public override void OnButtonDown(ZButton button)
	{
		
	}
}
