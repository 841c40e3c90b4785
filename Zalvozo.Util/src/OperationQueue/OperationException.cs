/*
 * Exception type for the operation queue that adds nothing to Exception beyond its four
 * constructors; the last one rebuilds an instance from serialized data.
 */
using System;

namespace Zalvozo.Util.OperationQueue
{
    public class OperationException : Exception
    {
        public OperationException()
        {
        }

        public OperationException(string message) : base(message)
        {
        }

        public OperationException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public OperationException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
