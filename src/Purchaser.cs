using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Buys AdsManager's products through the store and grants a product only when the store says it
/// was paid. Indexes follow BuyProducts: 0 to 4 coin packs, 5 no ads, 6 all bikes, 7 all missions,
/// 8 all bikes and missions.
/// </summary>
public class Purchaser : MonoBehaviour
{
	public static Purchaser Instance;

	/// <summary>Coins granted by the packs at indexes 0 to 4.</summary>
	public int[] coinPacks = { 2000, 5000, 12000, 30000, 75000 };

	BillingStore store;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		// Started after every Awake, so AdsManager's product list is there.
		List<BillingStore.Product> products = new List<BillingStore.Product>();
		foreach (AdsManager.ProductID product in AdsManager.Instance.productIds)
			products.Add(new BillingStore.Product { id = product.id, price = product.price });
		store = new BillingStore(products);
		// GetIdPriceTxt shows the price saved under each product's id.
		foreach (BillingStore.Product product in store.Products)
			PlayerPrefs.SetString(product.id, product.price);
	}

	public void BuyProductID(int index)
	{
		store.Purchase(AdsManager.Instance.productIds[index].id, (id, paid) =>
		{
			if (paid)
				Grant(index);
		});
	}

	void Grant(int index)
	{
		if (index < 5)
			AdsManager.Instance.AddCoins(coinPacks[index]);
		else if (index == 5)
			PlayerPrefs.SetInt(AdsManager.NoAdsPref, 1);
		if (index == 6 || index == 8)
		{
			if (UpgradeManager.myScript)
				UpgradeManager.myScript.UnLock_AllBikes();
			else
				PlayerPrefs.SetString(MyGamePrefs.Unlkd_Bikes, "1111111111");
		}
		if (index == 7 || index == 8)
		{
			if (UpgradeManager.myScript)
				UpgradeManager.myScript.Unlock_AllMissions();
			else
				PlayerPrefs.SetInt(MyGamePrefs.Unlkd_Missions, 40);
		}
		// The store's no-ads and all-bikes buttons stop taking taps once bought.
		if (index >= 5 && Tween_Store.myScript)
			Tween_Store.myScript.CheckButtonVisibility();
	}
}
