namespace CraftGame
{
	/// <summary>
	/// How a block's six faces take their tiles from the atlas (see CBlockBase.GetUVCoortinates).
	/// </summary>
	public enum EUVType
	{
		six,
		four_two,
		four_top_bottom,
		three_top_bottom_front
	}
}
