namespace Zalvozo.Util.OperationQueue
{
	/// <summary>
	/// Eevent handler for the OperationPerformed
	/// </summary>
	/// <param name="operation">The operation which generates the event.</param>
	public delegate void OperationPerformedHandler(IOperation operation);
}
