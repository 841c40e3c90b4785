/*
 * Defines an exception type with no members of its own, offering the usual empty, message, and
 * message-plus-inner-exception constructors.
 */
using System;

namespace Zalvozo.Util.Inet
{
    public class DownloaderCancelledException : Exception
    {
        public DownloaderCancelledException()
        {
        }

        public DownloaderCancelledException(string message) : base(message)
        {
        }

        public DownloaderCancelledException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds an instance from serialized data by handing it to the base constructor, since
        /// this type stores no extra fields.
        /// </summary>
        public DownloaderCancelledException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
