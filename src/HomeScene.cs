/*
 * Home menu that opens the game scene on btn_play and the shop scene on btn_shop by name through
 * ZGameMgr; presses are ignored.
 */
using UnityEngine;

public class HomeScene : ZGameScene {
	
	public static HomeScene instance;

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
		else if (button.name == "btn_shop")
		{
			ZGameMgr.instance.ShowScene("ShopScene");
		}
	}


	public override void OnButtonDown(ZButton button)
	{

	}
}
