/*
 * Change requests tagged with the sending ticket: create, change, move, delete or display an
 * object, raise a custom event, change configuration or start a download. It also builds or copies
 * items and stops the application.
 */
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity.SyncService
{
    public interface IUpdateObserver
    {
        void ChangeObject(ITicket sender, ObjectChangedEventArgs e);
        void CreateObject(ITicket sender, ObjectCreatedEventArgs e);
        void DeleteObject(ITicket sender, ObjectDeletedEventArgs e);
        void MoveObject(ITicket sender, ObjectMovedEventArgs e);
        void DisplayObject(ITicket sender, Item objectToDisplay);

        void CustomEvent(ITicket sender, SystemCustomEventArgs e);

        void ChangeConfiguration(ITicket sender, ConfigurationChangedEventArgs e);
        void StartDownload(ITicket sender, DownloadStartedEventArgs e);

        /// <summary>
        /// Builds a new Item from an ItemType; CopyItem builds one from an existing Item.
        /// </summary>
        Item CreateNewItem(ItemType type);
        Item CopyItem(Item item);

        void StopApplication(ITicket ticket);
    }
}
