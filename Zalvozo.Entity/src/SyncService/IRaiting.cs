/*
 * Sets an integer rating either on an Item or on a URL string.
 */
using Zalvozo.Entity.Objects;
namespace Zalvozo.Entity.SyncService
{
    public interface IRaiting
    {
        void SetUserRating(Item item, int rating);
        void SetUrlRating(string url, int rating);
    }
}
