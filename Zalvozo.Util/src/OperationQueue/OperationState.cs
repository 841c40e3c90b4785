namespace Zalvozo.Util.OperationQueue
{
	/// <summary>
	/// State of the operation
	/// </summary>
	public enum OperationState
	{
		/// <summary>
		/// Operation is created.
		/// </summary>
		Created = 0,

		/// <summary>
		/// Operation is queued.
		/// </summary>
		Queued = 1,

		/// <summary>
		/// Operation is scheduled.
		/// </summary>
		Scheduled = 2,

		/// <summary>
		/// Operation is running.
		/// </summary>
		Running = 3,

		/// <summary>
		/// Operation has failed.
		/// </summary>
		Failed = 4,

		/// <summary>
		/// Operation was aborted.
		/// </summary>
		Aborted = 5,

		/// <summary>
		/// Operation is completed.
		/// </summary>
		Completed = 6
	}
}
