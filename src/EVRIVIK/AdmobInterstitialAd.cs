/*
 * Interstitial ad backed by an Android Java object built from the Android AdMob ID. Initialize
 * creates that object and Show calls into it, so Initialize must run first; Destroy drops the
 * reference.
 */
using UnityEngine;

namespace EVRIVIK {
/*!
	Represents AdMob distributed interstitial ads
*/
[System.Serializable]
public class AdmobInterstitialAd : IInterstitialAd
{
	private const string _classpath = "com.lorvitix.android.google.admob.AdMobInterstitial";
	private AndroidJavaObject _ad = null;
	public string iOSAdmobID = string.Empty;
	public string androidAdmobID = string.Empty;
	public string wp8AdmobID = string.Empty;
	
	public AdmobInterstitialAd( string androidInterID )
	{
		androidAdmobID = androidInterID;
	}
	
	public void Show()
	{
		_ad.Call("show");
	}

	
	public void Initialize()
	{
		_ad = new AndroidJavaObject(_classpath,androidAdmobID);	
	}
	
	public void Destroy()
	{
		_ad = null;
	}
}
}
