/*
 * Results scene whose btn_play release goes back to the home scene; other buttons and presses are
 * ignored.
 */
using UnityEngine;

public class ResultsScene : ZGameScene {
	public static ResultsScene instance;

	private void Awake()
	{
		instance = this;
	}


	public override void OnButtonUp(ZButton button)
	{
		if (button.name == "btn_play")
		{
			ZGameMgr.instance.ShowScene("HomeScene");
		}
	}


	public override void OnButtonDown(ZButton button)
	{

	}
}
