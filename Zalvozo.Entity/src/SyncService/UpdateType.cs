/*
 * Two update kinds: Desktop is 0 and Brand is 1.
 */
namespace Zalvozo.Entity.SyncService
{
    public enum UpdateType
    {
        Desktop,
        Brand
    }
}
