/*
 * Single member that takes an Item and returns nothing.
 */
using Zalvozo.Entity.Objects;
namespace Zalvozo.Entity.SyncService
{
    public interface IDownload
    {
        void CreateImagesForItem(Item item);
    }
}
