/*
 * Handler signature taking an ITicket sender and plain EventArgs.
 */
using System;
namespace Zalvozo.Entity.SyncService
{
    public delegate void CloseTicketEventHandler(ITicket sender, EventArgs e);
}
