// Stand-in for the ad handler: shows no ad, only prints which call the game made.
using UnityEngine;

public class AdsHandler
{
	public static readonly AdsHandler Instance = new AdsHandler();

	public void ShowChartboost()
	{
		Debug.Log("ad: ShowChartboost");
	}

	public void ShowAdmobInterstitial()
	{
		Debug.Log("ad: ShowAdmobInterstitial");
	}

	public void InitializeAdmobBanner()
	{
		Debug.Log("ad: InitializeAdmobBanner");
	}
}
