namespace EVRIVIK {
/*!
	A provider of full-screen ads, owned by InterstitialAd
*/
public interface IInterstitialAd
{
	/// <summary>
	/// InterstitialAd passes Show on only once per period and only while ads are enabled.
	/// </summary>
	void Show();
	void Initialize();
	void Destroy();
}
}
