/*
 * Comment operations on an Item: add, delete, edit, reply and fetch. GetComments returns void, so
 * fetched comments are not handed back by that call.
 */
using System;
using Zalvozo.Entity.Objects;
namespace Zalvozo.Entity.SyncService
{
    public interface IComments
    {
        void AddComment(Item item, string subject, string text);
        void DeleteComment(Item item, Comment comment);
        void GetComments(Item item, bool forceUpdate);
        void ModifyComment(Item item, Guid commentId, string subject, string text);
        void ReplyToComment(Item item, Guid commentId, string subject, string text);
    }
}
