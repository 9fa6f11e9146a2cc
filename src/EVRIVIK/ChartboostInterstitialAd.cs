/*
 * Interstitial ad through the Chartboost SDK. Initialize subscribes to SDK events, and once
 * Chartboost reports it is initialized, an interstitial is cached at the default location for Show
 * to display. A load failure is logged and switches the InterstitialAd singleton to its AdMob
 * implementation. Destroy unsubscribes the same handlers.
 */
using UnityEngine;
using ChartboostSDK;

namespace EVRIVIK {
public class ChartboostInterstitialAd : IInterstitialAd
{
	private InterstitialAd interstitial
	{
		get{ return MonoSingletonPersistent<InterstitialAd>.Instance; }
	}
	public void Show ()
	{
		Chartboost.showInterstitial( CBLocation.Default );
	}

	public void Initialize ()
	{
		Chartboost.didFailToLoadInterstitial += DidFailToLoadInterstitial;
		Chartboost.onChartboostInitialized += OnChartboostInitialized;		
	}

	public void Destroy ()
	{
		Chartboost.didFailToLoadInterstitial -= DidFailToLoadInterstitial;
		Chartboost.onChartboostInitialized -= OnChartboostInitialized;		
	}
	
	
	private void OnChartboostInitialized()
	{
		Chartboost.cacheInterstitial( CBLocation.Default );
	}
	
	private void DidFailToLoadInterstitial(CBLocation location, CBImpressionError impressionError)
	{
		Debug.LogError("Chartboost:didFailToLoadInterstitial: "+impressionError);
		interstitial.SetImplementation( InterstitialAd.Implementations.AdMob , this );
	}	
}
}
