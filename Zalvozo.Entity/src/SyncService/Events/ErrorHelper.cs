/*
 * Maps a failed operation and an error reason to user-facing text. GetError fills a
 * two-dimensional table once, indexed by the enum values' integer forms, and looks up the pair.
 * Only a few pairs have custom text; any pair left null or empty falls back to GetDefaultMessage,
 * which joins a per-operation phrase and a per-reason phrase. The table is static and shared by
 * all callers after its first fill.
 */
using System;

namespace Zalvozo.Entity.SyncService.Events
{
    /// <summary>
    /// Provides error handling functionality.
    /// </summary>
    public static class ErrorHelper
    {
        /// <summary>
        /// Gets text of the error message.
        /// </summary>
        /// <param name="operation">The type of operation related to the error.</param>
        /// <param name="errorReason">The error reason.</param>
        /// <returns>Text of the error message.</returns>
        public static string GetError(FailedOperation operation, ErrorReason errorReason)
        {
            // The table is built lazily on first use. The check is locked, so no thread reads the
            // table while another is still filling it.
            lock (initLocker)
            {
                // errorMessages is assigned at the start of InitMessages, before any entry is
                // written, so the whole fill must happen inside this lock for a non-null table to
                // mean it is complete.
                if (errorMessages == null)
                    InitMessages();
            }

            // Casting the enums to int requires each enum's values to run from zero up to its
            // member count minus one; a value outside that range throws IndexOutOfRangeException.
            // Example: Publish with InappropriateParameters returns the custom text, while Publish
            // with IllegalOperation finds null here.
            string message = errorMessages[(int)operation, (int)errorReason];
            // Null covers every pair InitMessages never set; continuing the example, Publish with
            // IllegalOperation becomes "Publish failed: Access denied."
            if (string.IsNullOrEmpty(message))
                message = GetDefaultMessage(operation, errorReason);

            return message;
        }

        /// <summary>
        /// Null until the first GetError call; rows are FailedOperation values and columns are
        /// ErrorReason values.
        /// </summary>
        private static string[,] errorMessages;
        private static readonly object initLocker = new object();

        /// <summary>
        /// Table dimensions taken from the number of declared enum members, computed when the type
        /// is initialized, before InitMessages can use them.
        /// </summary>
        private static readonly int OperationsCount = Enum.GetValues(typeof(FailedOperation)).Length;
        private static readonly int ErrorTypesCount = Enum.GetValues(typeof(ErrorReason)).Length;

        #region Initializing
        /// <summary>
        /// Creates a fresh table of nulls and writes only the custom messages; every other cell
        /// stays null so GetError falls back to the default text.
        /// </summary>
        private static void InitMessages()
        {
            errorMessages = new string[OperationsCount, ErrorTypesCount];
            // AddComment
            errorMessages[(int)FailedOperation.AddComment, (int)ErrorReason.IllegalOperation] = "You are not permitted to add comments to this collection.";

            // DeleteComment
            errorMessages[(int)FailedOperation.DeleteComment, (int)ErrorReason.IllegalOperation] = "You are not permitted to delete comments from this collection.";

            // ReplyToComment
            errorMessages[(int)FailedOperation.ReplyToComment, (int)ErrorReason.IllegalOperation] = "You are not permitted to reply to comments in this collection.";

            // ModifyComment
            errorMessages[(int)FailedOperation.ModifyComment, (int)ErrorReason.IllegalOperation] = "You are not permitted to modify comments in this collection.";

            // Publish
            errorMessages[(int)FailedOperation.Publish, (int)ErrorReason.InappropriateParameters] = "The collection or one of the objects in the collection you are trying to publish contains inappropriate text.\r\nPlease make changes as needed before trying to publish again.";

            // JoinCommunity
            errorMessages[(int)FailedOperation.JoinCommunity, (int)ErrorReason.IllegalOperation] = "You are not permitted to susbcribe to this collection at this time.";
            // The \r\n splits this message over two lines when it is shown.
            errorMessages[(int)FailedOperation.JoinCommunity, (int)ErrorReason.InvalidInvitation] = "The invitation link you are using is invalid or has expired.\r\nPlease contact the collection owner for a new invitation.";
            errorMessages[(int)FailedOperation.JoinCommunity, (int)ErrorReason.UserBanned] = "Anonymous user can't join private collections.";
            errorMessages[(int)FailedOperation.JoinCommunity, (int)ErrorReason.InvitationMissing] = "An invitation is required to join private collections.";

            // AddTrustedUser
            errorMessages[(int)FailedOperation.AddTrustedUser, (int)ErrorReason.UserBanned] = errorMessages[(int)FailedOperation.JoinCommunity, (int)ErrorReason.UserBanned];
            // AddTrustedUser reuses JoinCommunity's texts by copying them, so these four lines
            // must stay after the JoinCommunity assignments above; moved earlier, they would copy
            // nulls and fall back to the default messages.
            errorMessages[(int)FailedOperation.AddTrustedUser, (int)ErrorReason.InvalidInvitation] = errorMessages[(int)FailedOperation.JoinCommunity, (int)ErrorReason.InvalidInvitation];
            errorMessages[(int)FailedOperation.AddTrustedUser, (int)ErrorReason.IllegalOperation] = errorMessages[(int)FailedOperation.JoinCommunity, (int)ErrorReason.IllegalOperation];
            errorMessages[(int)FailedOperation.AddTrustedUser, (int)ErrorReason.InvitationMissing] = errorMessages[(int)FailedOperation.JoinCommunity, (int)ErrorReason.InvitationMissing];

            // Collect
            errorMessages[(int)FailedOperation.Collect, (int)ErrorReason.UserBanned] = "You are not permitted to collect objects in private collections";
            // Copies the UserBanned text assigned on the line before, so both Collect reasons show
            // the same message; swapping the two lines would copy null.
            errorMessages[(int)FailedOperation.Collect, (int)ErrorReason.IllegalOperation] = errorMessages[(int)FailedOperation.Collect, (int)ErrorReason.UserBanned]; 
        }
        #endregion Initializing

        /// <summary>
        /// Returns the default error message for the given operation and reason.
        /// </summary>
        /// <param name="operation">The type of the operation responsble for the error.</param>
        /// <param name="errorReason">The reason of the error.</param>
        /// <returns>The default error message.</returns>
        private static string GetDefaultMessage(FailedOperation operation, ErrorReason errorReason)
        {
            // Builds "operation phrase: reason phrase." from two independent switches; an
            // operation or reason with no case leaves its part empty, so an unlisted operation
            // with ObjectNotFound gives ": Object not found."
            string error = string.Empty;
            switch (operation)
            {
                case FailedOperation.SomeOperation:
                    error = "Operation failed";
                    break;
                case FailedOperation.AddComment:
                    error = "Add comment failed";
                    break;
                case FailedOperation.DeleteComment:
                    error = "Delete comment failed";
                    break;
                case FailedOperation.JoinCommunity:
                    error = "Subscribe to collection failed";
                    break;
                case FailedOperation.LeaveCommunity:
                    error = "Leave collection failed";
                    break;
                case FailedOperation.ModifyComment:
                    error = "Modify comment failed";
                    break;
                case FailedOperation.Publish:
                    error = "Publish failed";
                    break;
                case FailedOperation.RateObject:
                    error = "Setting rating failed";
                    break;
                case FailedOperation.TagObject:
                    error = "Setting tags failed";
                    break;
                case FailedOperation.GetObjectProperties:
                    error = "Getting object properties failed";
                    break;
                case FailedOperation.ReplyToComment:
                    error = "Reply to comment failed";
                    break;
                case FailedOperation.Collect:
                    error = "Collecting object failed";
                    break;
                case FailedOperation.AddTrustedUser:
                    error = "Add trusted user failed";
                    break;
                default:
                    break;
            }
            // This switch has no default branch; an unmatched reason likewise keeps the empty
            // string.
            string reason = string.Empty;
            switch (errorReason)
            {
                case ErrorReason.SomeReason:
                    reason = "Unexpected error";
                    break;
                case ErrorReason.BadServerResponse:
                    reason = "Unexpected server response";
                    break;
                case ErrorReason.IllegalOperation:
                    reason = "Access denied";
                    break;
                case ErrorReason.InappropriateParameters:
                    reason = "Inappropriate word in parameters";
                    break;
                case ErrorReason.InvalidInvitation:
                    reason = "The invitation is invalid";
                    break;
                case ErrorReason.ObjectNotFound:
                    reason = "Object not found";
                    break;
                case ErrorReason.UserBanned:
                    reason = "The user is banned";
                    break;
                case ErrorReason.InvitationMissing:
                    reason = "The required invitation in missing";
                    break;
                case ErrorReason.OperationFailed:
                    reason = "The operation is failed";
                    break;
                case ErrorReason.ServerUnavailable:
                    reason = "The server is unavailable";
                    break;
                case ErrorReason.CriticalException:
                    reason = "Critical exception";
                    break;
                case ErrorReason.LimitExceeded:
                    reason = "Activity limit exceeded";
                    break;
            }
            // Example: RateObject with ServerUnavailable returns "Setting rating failed: The
            // server is unavailable."
            return error + ": " + reason + ".";
        }
    }
}
