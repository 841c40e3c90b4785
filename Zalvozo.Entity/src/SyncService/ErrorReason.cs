/*
 * Plain enumeration numbered in declaration order, from SomeReason as 0 up to LimitExceeded as 11;
 * it is not flags, so it holds one reason at a time.
 */
namespace Zalvozo.Entity.SyncService
{
    public enum ErrorReason
    {
        SomeReason = 0,
        BadServerResponse,
        IllegalOperation,
        InappropriateParameters,
        ObjectNotFound,
        UserBanned,
        InvalidInvitation,
        InvitationMissing,
        ServerUnavailable,
        OperationFailed,
        CriticalException,
        LimitExceeded,
    }
}
