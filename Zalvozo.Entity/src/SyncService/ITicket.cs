/*
 * Client endpoint identified by Id and Name, with IsAlive reporting whether it is still usable.
 * Each On method takes the sending ticket and an event-args object, and its signature matches a
 * handler delegate such as ObjectChangedEventHandler, so these methods can be subscribed directly
 * to those delegates.
 */
using System;
namespace Zalvozo.Entity.SyncService
{
    public interface ITicket
    {
        Guid Id { get; }

        bool IsAlive { get; }

        string Name { get; }

        void OnObjectChanged(ITicket sender, ObjectChangedEventArgs e);
        void OnObjectCreated(ITicket sender, ObjectCreatedEventArgs e);
        void OnObjectMoved(ITicket sender, ObjectMovedEventArgs e);
        void OnObjectDeleted(ITicket sender, ObjectDeletedEventArgs e);
        void OnObjectDisplaying(ITicket sender, ObjectDisplayEventArgs e);

        void OnConfigurationChanged(ITicket sender, ConfigurationChangedEventArgs e);
        void OnObjectDetailsChanged(ITicket sender, ObjectDetailsEventArgs e);
        void OnUrlDetailsChanged(ITicket sender, Events.UrlDetailsEventArgs e);
        void OnDownloadStarted(ITicket sender, DownloadStartedEventArgs e);
        void OnOnlineStateChanged(ITicket sender, OnlineStateChangedEventArgs e);

        void Close();
        /// <summary>
        /// Takes the Item directly, unlike the On callbacks, which take a sender and event args.
        /// </summary>
        void DisplayObject(Zalvozo.Entity.Objects.Item objectToDisplay);
        void OnCustomEvent(ITicket sender, SystemCustomEventArgs e);
        void OnObjectCommentsChanged(ITicket sender, ObjectCommentsChangedEventArgs e);

        void OnSmartListChanged(ITicket sender, SmartListChangedEventArgs e);
        void OnClientFeedback(ITicket sender, Events.ClientFeedbackEventArgs e);
        void OnInvitationsChanged(ITicket sender, Events.InvitationsEventArgs e);
        void OnBannedUsersChanged(ITicket sender, Events.BannedUsersEventArgs e);
        void OnObjectPropertiesChanged(ITicket sender, Events.ObjectPropertiesEventArgs e);
    }
}
