namespace EVRIVIK {
/*!
	Banner type, passed to the native banner as its int
*/
public enum AdType
{
	/// <summary>
	/// AUTO goes out as 0, so a member inserted ahead shifts it.
	/// </summary>
	AUTO
}
}
