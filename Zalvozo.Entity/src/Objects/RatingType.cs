namespace Zalvozo.Entity.Objects
{
	/// <summary>
	/// Types of ratings
	/// </summary>
	public enum RatingType
	{
		/// <summary>
		/// User owned rating for a Object
		/// </summary>
		User,
		/// <summary>
		/// Community wide rating for an item
		/// </summary>
		Community,
		/// <summary>
		/// World wide rating for an item
		/// </summary>
		World
	}
}
