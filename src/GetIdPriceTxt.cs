/*
 * Shows stored product prices on labels at start, or "Buy" when none is saved.
 */
using UnityEngine;
using UnityEngine.UI;


public class GetIdPriceTxt : MonoBehaviour {
	public Text[] txt_CostofIds;

	// Use this for initialization
	void Start () {
		if (AdsManager.Instance != null) {
			for (int i = 0; i < txt_CostofIds.Length; i++) {
				// Label i reads productIds[i], so there must be at least as many ids as labels.
				txt_CostofIds [i].text = PlayerPrefs.GetString (AdsManager.Instance.productIds [i].id, "Buy");
					
			}
		}
	}
}
