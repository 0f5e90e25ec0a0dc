// Stand-in for the ad services (interstitial, Chartboost, AppLovin, banner): it shows no ad and
// logs each request. Every scene holds one.
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public static AdsManager instance;

	void Awake ()
	{
		instance = this;
	}

	public void ShowInterstitial ()
	{
		Debug.Log ("ad request: interstitial");
	}

	public void ShowChartBoost ()
	{
		Debug.Log ("ad request: Chartboost");
	}

	public void ShowAppLovin ()
	{
		Debug.Log ("ad request: AppLovin");
	}

	public void HideBanner ()
	{
		Debug.Log ("ad request: hide banner");
	}
}
