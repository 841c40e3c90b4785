/*
 * Operations numbered in declaration order, from SomeOperation as 0 up to AddTrustedUser as 12.
 */
namespace Zalvozo.Entity.SyncService
{
    public enum FailedOperation
    {
        SomeOperation = 0,
        AddComment, DeleteComment, ModifyComment, ReplyToComment,
        JoinCommunity, LeaveCommunity, Publish, RateObject, TagObject,
        GetObjectProperties,
        Collect,
        AddTrustedUser
    }
}
