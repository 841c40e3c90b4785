namespace Zalvozo.Entity.SearchServices
{
	/// <summary>
	/// Types of rating filters for the advanced search
	/// </summary>
	public enum RatingFilterType
	{
		/// <summary>
		/// No filter
		/// </summary>
		None,
		/// <summary>
		/// Filter by user
		/// </summary>
		User,
		/// <summary>
		/// Filter by World
		/// </summary>
		World,
		/// <summary>
		/// Filter by Community
		/// </summary>
		Community
	}
}
