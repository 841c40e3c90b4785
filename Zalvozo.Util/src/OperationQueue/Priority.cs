namespace Zalvozo.Util.OperationQueue
{
	/// <summary>
	/// Priority of the operation
	/// </summary>
	public enum Priority
	{
		/// <summary>
		/// Lowest priority.
		/// </summary>
		Lowest = 0,

		/// <summary>
		/// Below normal priority.
		/// </summary>
		BelowNormal = 1,

		/// <summary>
		/// Normal priority.
		/// </summary>
		Normal = 2,

		/// <summary>
		/// Above normal priority.
		/// </summary>
		AboveNormal = 3,

		/// <summary>
		/// Highest priority.
		/// </summary>
		Highest = 4
	}
}
