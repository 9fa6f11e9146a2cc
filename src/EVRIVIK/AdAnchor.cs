namespace EVRIVIK {
/*!
	Where the banner is anchored, passed to the native banner as its int
*/
public enum AdAnchor
{
	/// <summary>
	/// BOTTOM goes out as 0, so a member inserted before it changes that.
	/// </summary>
	BOTTOM
}
}
