/*
 * Checks that an ObjectDeletedEventArgs can be passed into a second application domain. A Ticket
 * created there receives it through a cross-domain proxy.
 */
using System;
using Xunit;
using Zalvozo.Entity.Objects;
using Zalvozo.Entity.SyncService;

namespace Zalvozo.Tests.Entity
{
    public class SyncServiceEventTests
    {
        [Fact]
        public void ADeletionNoticeReachesATicketInAnotherApplicationDomain()
        {
            // The new domain reuses the current setup, so it can load the test assembly from the
            // same location.
            AppDomain client = AppDomain.CreateDomain("client", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // Ticket derives from MarshalByRefObject, so this gives a proxy. The argument
                // passed to Receive must be marshalled across the domain boundary, and the call
                // throws if it cannot be.
                Ticket ticket = (Ticket)client.CreateInstanceFromAndUnwrap(typeof(Ticket).Assembly.Location, typeof(Ticket).FullName);

                Assert.True(ticket.Receive(new ObjectDeletedEventArgs(new Bookmark(), new Folder())));
            }
            finally
            {
                // Unloading in finally releases the domain even when the call or the assertion
                // fails.
                AppDomain.Unload(client);
            }
        }

        public class Ticket : MarshalByRefObject
        {
            public bool Receive(ObjectDeletedEventArgs e)
            {
                return e != null;
            }
        }
    }
}
