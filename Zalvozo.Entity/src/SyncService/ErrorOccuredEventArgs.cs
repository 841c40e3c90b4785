using System;

namespace Zalvozo.Entity.SyncService
{
    /// <summary>
    /// Arguments of the Error occured event.
    /// </summary>
    public class ErrorOccuredEventArgs : EventArgs
    {
        // private members
        private readonly ErrorType errorType;
        /// <summary>
        /// The failed operation and the reason together pick the message in ErrorHelper.GetError.
        /// </summary>
        private readonly FailedOperation failedOperation;
        private readonly ErrorReason errorReason;


        /// <summary>
        /// Creatws new instance of the class.
        /// </summary>
        /// <param name="errorType">Error type.</param>
        /// <param name="failedOperation">Failed operation.</param>
        /// <param name="errorReason">Error reason.</param>
        public ErrorOccuredEventArgs(ErrorType errorType, FailedOperation failedOperation, ErrorReason errorReason)
        {
            // Values are stored as given. Any combination is accepted, including pairs with no
            // specific message.
            this.errorType = errorType;
            this.failedOperation = failedOperation;
            this.errorReason = errorReason;
        }

        #region Properties with getters only
        /// <summary>
        /// Returns the type of the error.
        /// </summary>
        public ErrorType ErrorType { get { return errorType; } }
        /// <summary>
        /// Returns the operation that was failed.
        /// </summary>
        public FailedOperation FailedOperation { get { return failedOperation; } }
        /// <summary>
        /// Returns the reason of the error.
        /// </summary>
        public ErrorReason ErrorReason { get { return errorReason; } }
        #endregion Properties with getters only
    }
}
