using UnityEngine;

namespace EVRIVIK {
/*!
	Represents defined space which serves for advertisement placing
*/
public class AdSpace : MonoBehaviour
{
	//! Publisher of ads
	public AdPublisher publisher;
	
	//! Saved advertisement object
	private AdBase _ad;
	
	//! Anchor, refer to AdAnchor
	[SerializeField]
	private AdAnchor _anchor;
	
	//! Whether transform will be used in world position view
	public bool useWorldPositionInstead = false;
	public float adRenewDelay = 30;
	
	[SerializeField]
	private Vector3 _viewPortSize = new Vector3(0.75f,0.16f,0);
	
	[SerializeField]
	private Vector3 _viewPortPosition = Vector3.zero;
	
	[SerializeField]
	private AdType _adType = AdType.AUTO;
	
	private bool _sizeUpdate = true;
	
	private bool _positionUpdate = true;
	
	public enum AdPublisher
	{
		 AdMob	=	0,
		 iAd	=	1,
		 ByLanguage	= 2
	}
	
	public AdAnchor anchor
	{
		get{ return _anchor; }
		set
		{
			
			_anchor = value;
			if( _ad != null )
			{
				_ad.anchor = _anchor;
			}
		}
	}
	
	private void AbsoluteSize()
	{
		// Negative sizes are clamped to zero on each axis. Values above 1 are kept.
		if( _viewPortSize.x <  0.0f )
			_viewPortSize = new Vector3(0,_viewPortSize.y,_viewPortSize.z);
		if(_viewPortSize.y <  0.0f )
			_viewPortSize = new Vector3(_viewPortSize.x ,0,_viewPortSize.z);
	}

	/*!
		Size of occupied space from range (0;1)
	*/
	public Vector3 size
	{
		get
		{
			AbsoluteSize();
			return _viewPortSize;
		}
		set
		{
			// Only a real change flags a resize, so setting the same value again does not reach
			// the native banner.
			if( _viewPortSize != value )
				_sizeUpdate = true;
			_viewPortSize  = value;
			AbsoluteSize();
		}
	}
	
	/*!
		Position of canvas or space
	*/
	public Vector3 position
	{
		get
		{
			// In world mode this is recomputed from the transform on every read and needs
			// Camera.main. Moving the transform does not set _positionUpdate.
			if( useWorldPositionInstead )
				_viewPortPosition = Camera.main.WorldToViewportPoint( transform.position );
			return _viewPortPosition;
		}
		set
		{
			if( _viewPortPosition != value )
				_positionUpdate = true;
			_viewPortPosition = value;
		}
	}	
	
	void Start () 
	{
		Initialize();
		// With no ad, for example under the iAd publisher, the whole GameObject is removed.
		if( _ad == null )
			Destroy(this.gameObject);
	}	
	
	void FixedUpdate()
	{
		if( _ad == null )
			return;

		if( _positionUpdate )
		{
			// Each flag is cleared before its call, so a pending change is sent once.
			_positionUpdate = false;
			_ad.Translate( position.x , position.y );
		}
		if( _sizeUpdate )
		{
			_sizeUpdate = false;
			_ad.Resize( size.x , size.y );
		}
	}
	

	
	/*!
		Hides embedded ad when disabled
	*/
	void OnDisable()
	{
		if( _ad == null )
			return;
		_ad.Hide();
	}
	
	/*!
		Destroys embedded objects when destroyed
	*/
	void OnDestroy()
	{
		if( _ad == null )
			return;
		_ad.Destroy();
	}
	
	void OnEnable()
	{
		// OnEnable runs before Start, so the ad is normally created here. Initialize in Start then
		// returns early.
		Initialize();
		if( _ad != null )
			_ad.Show();
	}
	
	public void SetActive(bool active)
	{
		// Unity's equality makes this true once the object is destroyed, so a destroyed gameObject
		// is not touched.
		if( this == null )
			return;
		
		gameObject.SetActive(active);
	}
	
	/*!
		Means all devices will use Admob for ads publosing
	*/
	public void ForceAdMob()
	{
		publisher = AdPublisher.AdMob;
		_sizeUpdate = true;
		_positionUpdate = true;
		// An ad that exists is destroyed before the new one is created, then position and size are
		// re-sent to the new one.
		if( _ad != null )
			_ad.Destroy();
		InitializeNoCheck();
	}
	
	/*!
		Chooses ads publisher and tries to make all visible
	*/
	private void Initialize()
	{
		if( _ad != null )
			return;
		InitializeNoCheck();
	}
	
	private void InitializeNoCheck()
	{
		switch( publisher )
		{
			case AdPublisher.AdMob:
				_ad = new AdMobAd(_adType);
				break;
			case AdPublisher.iAd:
				Debug.LogError("iAd supported only under iOS devices!");
				break;
			case AdPublisher.ByLanguage:
				// ByLanguage is replaced by AdMob for good, and the recursive call handles it.
				publisher = AdPublisher.AdMob;
				InitializeNoCheck();
				break;
		}
		
		// The serialized anchor is applied to the newly created ad.
		if( _ad != null )
			_ad.anchor = _anchor;
	}
}
}
