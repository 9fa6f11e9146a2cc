using UnityEngine;

namespace EVRIVIK {
/*!
	Singleton class serving for administration and watching of advertisement.
*/
public class AdController : MonoSingletonPersistent<AdController>
{
	// AdMob ID for mobile banners
	[Header("Admob Settings")]
	public string iPadAdmobID = string.Empty;
	public string iPhoneAdMobID = string.Empty;
	public string androidAdMobID = string.Empty;
	public string wp8AdMobID = string.Empty;
	
	[SerializeField]
	public bool _adsEnabled = true;
	/*!
		Whether advertisement is enabled or not
	*/
	public static bool adsEnabled
	{
		// The static getter reads through Instance, so it needs the singleton.
		get{ return Instance._adsEnabled; }
	}
	
	/*!
		Whether is a tablet or not
	*/
	public static bool isTabletSize
	{
		get
		{
			// Screen size in inches. A side over 5.5 counts as a tablet: 1200 px at 200 dpi gives
			// 6 inches. With the dpi unknown (0) the size can't be told, and it counts as a phone.
			if( Screen.dpi == 0 )
				return false;
			float x = Screen.width / Screen.dpi;
			float y = Screen.height / Screen.dpi;
			return (x > 5.5f || y > 5.5f);
		}
	}


	/*!
		All advertisement objects for displaying, we do expect that display of all types of banners is possible.
	*/
	public System.Collections.Generic.List<AdBase> AdList = new System.Collections.Generic.List<AdBase>();
	
	private bool _allAdsVisible = true;
	public bool AllAdsVisible
	{
		get
		{
			// True only when every ad is visible. An empty list gives true.
			foreach(AdBase current in AdList)
				if(!current.Visible) 
					return false;
				
			
			return true;
		}
		set
		{
			_allAdsVisible = value;
			// The value is pushed to every ad, including ads already in that state.
			AdList.ForEach(delegate( AdBase _ad ) { _ad.Visible = _allAdsVisible; });
		}
	}

	protected override void Awake()
	{
		if( string.IsNullOrEmpty(iPadAdmobID) )
			Debug.LogWarning("iPadAdmobID not specified!");
		if( string.IsNullOrEmpty(iPhoneAdMobID) )
			Debug.LogWarning("iPhoneAdMobID not specified!");
	}
	
	/*!
	   Adds new Admob ad object
	*/
	public void AddAd( AdMobAd ad )
	{
		if( ad == null )
			return;
		
		// Duplicates are ignored, so each ad appears in the list at most once.
		if( AdList.Contains(ad) == false )
			AdList.Add(ad);
	}
	
	/*!  Removes all ads 
	*/
	public void RemoveAllAds()
	{
		new System.Collections.Generic.List<AdBase>(AdList).ForEach( delegate(AdBase ad)
	  	 { 
			ad.Destroy(); 
		 }
		);
	}
	
	/*!
		Returns last object of AdList
	*/
	public AdBase GetLastAd()
	{
		if( AdList.Count > 0 )
			return AdList[ AdList.Count-1 ];
		return null;
	}
}
}
