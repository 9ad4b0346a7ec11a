// Plain stand-in for the ad service, which is not rebuilt here: it prints which ad was asked for and
// shows none.
using System;

public class AdsManager {
	public static AdsManager Instance = new AdsManager();

	public void ShowInterstitial()
	{
		Console.WriteLine("Ad asked for: interstitial");
	}

	public void CompleteAd_Unity_Admob_Applovin_StartAppIntertitial()
	{
		Console.WriteLine("Ad asked for: level complete");
	}

	public void PauseAd_Unity_Heyzapp_admob_applovin_Startapp()
	{
		Console.WriteLine("Ad asked for: pause");
	}
}
