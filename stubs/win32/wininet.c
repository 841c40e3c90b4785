/*
 * Stand-in for the Windows API (wininet.dll) for running under Mono on Linux.
 * It holds only InternetGetConnectedState, which Zalvozo.Entity's InetUtility imports: the
 * machine counts as connected through a LAN while a network interface other than loopback is up.
 */
#include <ifaddrs.h>
#include <net/if.h>
#include <stddef.h>
#include <stdint.h>

#define INTERNET_CONNECTION_LAN 0x02

int32_t InternetGetConnectedState(int32_t *flags, int32_t reserved)
{
    struct ifaddrs *interfaces, *entry;
    int32_t connected = 0;

    (void)reserved;
    if (getifaddrs(&interfaces) == 0)
    {
        for (entry = interfaces; entry != NULL && !connected; entry = entry->ifa_next)
            connected = (entry->ifa_flags & IFF_UP) && !(entry->ifa_flags & IFF_LOOPBACK);
        freeifaddrs(interfaces);
    }
    *flags = connected ? INTERNET_CONNECTION_LAN : 0;
    return connected;
}
