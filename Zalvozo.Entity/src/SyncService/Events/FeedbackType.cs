/*
 * Single-member enumeration whose only value, ShouldMerge, is 0.
 */
namespace Zalvozo.Entity.SyncService.Events
{
    public enum FeedbackType
    {
        ShouldMerge,
    }
}
