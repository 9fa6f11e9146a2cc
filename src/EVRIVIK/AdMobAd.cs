/*
 * Wraps an Android Java banner object. The constructor builds it from the banner type, the tablet
 * flag and the controller's Android AdMob ID, shows or hides it by the controller's ads flag, then
 * registers itself in AdController's list. Later calls forward to the Java object by method name,
 * and Destroy hides and removes it before leaving the list.
 */
using UnityEngine;

namespace EVRIVIK {
/*!
	Represents AdMob distributed advertisement
*/
public class AdMobAd : AdBase
{
	private const string _classpath = "com.lorvitix.android.google.admob.AdMobBanner";
	
	private AndroidJavaObject _ad = null;
	private AdAnchor _anchor;
	public override AdAnchor anchor
	{
		get{ return _anchor; }
		set
		{ 
			_anchor = value;
			_ad.Call("setAnchor",(int)_anchor);
		}
	}
	
	public int adID;
	
	bool _adAdded = false;
	
	public AdMobAd( AdType bannerType )
	{
		Setup(bannerType);
	}
	
	
	private void Setup( AdType bannerType )
	{
		this.type = bannerType;
		
		_ad = new AndroidJavaObject(_classpath,(int)bannerType,AdController.isTabletSize,MonoSingletonPersistent<AdController>.GetInstance().androidAdMobID);
	
		if( AdController.adsEnabled == true )
			Show();
		else
			Hide();
		
		MonoSingletonPersistent<AdController>.GetInstance().AddAd(this);
	}
	
	public override void Show()
	{
		// With ads disabled, Show falls back to Hide, so the banner stays hidden whatever Visible
		// requests.
		if( AdController.adsEnabled == false )
		{
			Hide();
			return;
		}
		
		if( _ad != null  )
			_ad.Call("show");
	}
	
	public void RequestNewAd( AdType bannerType )
	{
		if( AdController.adsEnabled == false )
			return;
	}
	
	/*!
		Sets the position
	*/
	public override void Translate(float x, float y)
	{
		if( AdController.adsEnabled == false )
			return;
		if( Camera.main == null )
		{
			Debug.Log("Nebyla nalezena camera, zkontroluj jestli ma kamera tag Main");
		}
		else
			position = Camera.main.ViewportToWorldPoint( new Vector3(x,y) );
		if( _ad != null )
			_ad.Call("translate",x,y);
	}
	
	/*!
		Sets desired size
	*/
	public override void Resize(float x, float y)
	{
		if( AdController.adsEnabled == false )
			return;
		if( _ad != null )
			_ad.Call("resize",x,y);
	}
	
	public override void Hide()
	{
		if( _ad != null  )
			_ad.Call("hide");
	}
	
	public override void Destroy()
	{
		if( _ad != null  )
			_ad.Call("hide");	
		
		if( _ad != null )
			_ad.Call("remove");
		
		base.Destroy();
	}
}
}
