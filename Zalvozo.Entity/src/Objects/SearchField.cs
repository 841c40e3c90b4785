namespace Zalvozo.Entity.Objects
{
	/// <summary>
	/// List of search possible fields
	/// </summary>
	public enum SearchField
		  : int
	{
        /// <summary>
        /// Values are fixed explicitly, so stored numbers keep their meaning.
        /// </summary>
        Name = 0,
        Description = 1,
		Tags = 2,
		Comments = 3
	}
}
