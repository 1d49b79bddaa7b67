/*
 * Starts purchases and restores through BillingService, which all report to one callback that acts
 * only on paid results. A paid remove-ads saves the "Removeads" flag that ZAdsMgr reads, then
 * hides the banner. A paid coin pack adds m_coinsPack coins to the game scene.
 */
using UnityEngine;

/// <summary>
/// In-app purchases over the billing service: remove ads, a coin pack, and restoring remove ads.
/// </summary>
public class ZIAPMgr : ZSingleton<ZIAPMgr>
{
	public const string PRODUCT_REMOVE_ADS = "removeads";
	public const string PRODUCT_COINS = "coins";

	public int m_coinsPack;

	public void PurchaseRemoveAds ()
	{
		BillingService.Purchase (PRODUCT_REMOVE_ADS, OnPurchaseResult);
	}

	public void PurchaseCoins ()
	{
		BillingService.Purchase (PRODUCT_COINS, OnPurchaseResult);
	}

	public void RestorePurchases ()
	{
		BillingService.Restore (PRODUCT_REMOVE_ADS, OnPurchaseResult);
	}

	/// <summary>
	/// An unpaid result, or a product id other than the two constants, changes nothing.
	/// </summary>
	void OnPurchaseResult (string product, bool paid)
	{
		if (!paid) {
			return;
		}
		if (product == PRODUCT_REMOVE_ADS) {
			PlayerPrefs.SetInt ("Removeads", 1);
			PlayerPrefs.Save ();
			ZSingleton<ZAdsMgr>.Instance.HideBanner ();
		} else if (product == PRODUCT_COINS) {
			GameScene.instance.AddCoins (m_coinsPack, true);
		}
	}
}
