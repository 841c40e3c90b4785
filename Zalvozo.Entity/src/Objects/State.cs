namespace Zalvozo.Entity.Objects
{
	/// <summary>
	/// State of an item.
	/// </summary>
	public enum State
	{
		/// <summary>
		/// Modified value.
		/// </summary>
		Modified,
		
		/// <summary>
		/// Deleted item.
		/// </summary>
		Deleted,
		
		/// <summary>
		/// Normal item.
		/// </summary>
		Normal
	}
}
