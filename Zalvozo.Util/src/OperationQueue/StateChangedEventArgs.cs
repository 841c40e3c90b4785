namespace Zalvozo.Util.OperationQueue
{
	using System;

	/// <summary>
	/// Event data of the StateChanged event of an operation
	/// </summary>
	public class StateChangedEventArgs : EventArgs
	{
	}
}
