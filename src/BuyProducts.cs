/*
 * Turns UI button events into store, ad, Play Games and Facebook actions through their singleton
 * Instance objects. BuyYourID takes a product index and BtnActToGo takes a button name. Both
 * forward to the matching singleton call and do nothing for input they do not recognise.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class BuyProducts : MonoBehaviour
{
	static Dictionary<string, int> sj;

	/// <summary>
	/// Each case from 0 through 8 passes the index unchanged to BuyProductID, and 5, 6 and 7 also
	/// log it. An index such as -1 or 9 reaches default and buys nothing.
	/// </summary>
	public void BuyYourID(int index_INapp)
	{

		switch (index_INapp)
		{
			case 0:
				Purchaser.Instance.BuyProductID (index_INapp);
				break;
			case 1:
				Purchaser.Instance.BuyProductID(index_INapp);
				break;
			case 2:
				Purchaser.Instance.BuyProductID(index_INapp);
				break;
			case 3:
				Purchaser.Instance.BuyProductID(index_INapp);
				break;
			case 4:
				Purchaser.Instance.BuyProductID (index_INapp);
				break;
			case 5:
				Purchaser.Instance.BuyProductID (index_INapp);
			Debug.Log ("index 5");
				break;
			case 6:
				Purchaser.Instance.BuyProductID (index_INapp);
			Debug.Log ("index 6");
				break;
			case 7:
				Purchaser.Instance.BuyProductID (index_INapp);
			Debug.Log ("index 7");
				break;
			case 8:
				Purchaser.Instance.BuyProductID (index_INapp);
				break;
			default:
				break;
		}
		
	}
	/// <summary>
	/// Matching is exact and case-sensitive, so an unlisted name or null matches no case and
	/// nothing runs.
	/// </summary>
	public void BtnActToGo(string Btn_Name)
	{
		switch (Btn_Name) {
		case "Btn_moreGames":
			AdsManager.Instance.ShowMoreGames ();
			break;
		case "Rate":
			AdsManager.Instance.RateGame ();
			break;
		case "Free500":
			AdsManager.Instance.ShowRewardedVideo (RewardType.Coins);
			break;
		case "DoubleCoins":
			AdsManager.Instance.ShowRewardedVideo (RewardType.DoubleReward);
			break;
		case "Achvements":
			PlayGameServicesHandler.Instance.ShowAcheivements ();
			break;
		case "LeaderBoard":
			PlayGameServicesHandler.Instance.ShowLeaderBoard (null);
			break;
		case "SinInBtn":
			PlayGameServicesHandler.Instance.PlayGamesButtonClick ();
			break;
		case "Share_fb":
			Debug.Log ("Sharing_");
			FacebookHandler.Instance.Share ();
			break;
		case "Lc_like":
			Application.OpenURL("https://www.facebook.com/examplestudiopage/");
			break;
		// Buys product 6, the same call that BuyYourID(6) makes.
		case "Btn_Unlock":
			Purchaser.Instance.BuyProductID(6);
			break;
		}
	}
	
}
