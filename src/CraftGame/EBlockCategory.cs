namespace CraftGame
{
	public enum EBlockCategory
	{
		Air,
		Normal,
		/// <summary>
		/// A generated world's surface cells at y = 10 hold only Grass or Flower blocks.
		/// </summary>
		Grass,
		Flower,
		Liquid
	}
}
