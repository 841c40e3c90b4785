namespace Zalvozo.Util.OperationQueue
{
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// Operation interface
	/// </summary>
	public interface IOperation : IComparable<IOperation>
	{
		/// <summary>
		/// Occurs when [state changed].
		/// </summary>
		event EventHandler<StateChangedEventArgs> StateChanged;

		/// <summary>
		/// Gets the Priority
		/// </summary>
		Priority Priority { get; }

		/// <summary>
		/// Gets or sets the State.
		/// </summary>
		OperationState State { get; set; }

		/// <summary>
		/// Gets or sets the Exception.
		/// </summary>
		OperationException Exception { get; set; }

		/// <summary>
		/// Gets or sets the ChainedOperations.
		/// </summary>
		IEnumerable<IOperation> ChainedOperations { get; set; }

		/// <summary>
		/// Gets the timestamp.
		/// </summary>
		DateTime TimeStamp { get; }

		/// <summary>
		/// Performs this instance.
		/// </summary>
		void Perform();
	}
}
