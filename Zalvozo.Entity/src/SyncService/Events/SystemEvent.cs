/*
 * Four event kinds, numbered 0 to 3 in declaration order.
 */
namespace Zalvozo.Entity.SyncService.Events
{
    public enum SystemEvent
    {
        InvitationEvent,
        SubscribeEvent,
        PublishEvent,
        ObjectCollectedEvent
    }
}
