/*
 * Base for banner ads. Subclasses supply Show, Hide, Translate and Resize. The base keeps the
 * visibility flag, derives bounds from position and size, and on Destroy removes the ad from
 * AdController's shared AdList when the controller is present.
 */
using UnityEngine;

namespace EVRIVIK {
/*!
   Represents base type for all ad implementations
*/ 
public abstract class AdBase
{
	private bool _visible				= true;
	/*!
		Try to deallocate ad
	*/
	public virtual void Destroy()
	{
		if( AdController.IsNull == false )
		{
			System.Collections.Generic.List<AdBase> adList = AdController.GetInstance().AdList;
			if( adList.Contains(this) )
				adList.Remove(this);
		}
	}
	
	public abstract void Translate(float x,float y);
	public abstract void Resize(float x,float y);
	public virtual Vector3 position { get; set; }
	public virtual Vector3 size { get; set; }
	public virtual AdType type { get; set; }
	public virtual AdAnchor anchor { get; set; }
	
	public virtual Bounds bounds
	{
		get
		{
			Bounds b = new Bounds();
			// The position is the min corner and position + size is the max. For example, position
			// (1,2,0) with size (3,1,0) gives bounds from (1,2,0) to (4,3,0).
			b.SetMinMax( position , position + size );
			return b;
		}
	}
	
	//! Hide/Show the ad
	public virtual bool Visible
	{
		get { return _visible; }
		set 
		{ 
			// The flag is stored before Show or Hide runs, so the getter reports the requested
			// state even if a subclass's Show declines to display.
			_visible = value;
			if( _visible )
				Show();
			else
				Hide();
		}
	}
	
	/*!
		Show the advertisement
	*/
	public abstract void Show();
	/*!
		Hide the advertisement
	*/
	public abstract void Hide();
}
}
