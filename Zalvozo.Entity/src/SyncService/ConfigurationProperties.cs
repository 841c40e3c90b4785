/*
 * Flags over a 64-bit value with one bit per setting, so several settings fit in one value; bits 0
 * through 14 are assigned.
 */
using System;
namespace Zalvozo.Entity.SyncService
{
    [FlagsAttribute()]
    public enum ConfigurationProperties : ulong
    {
        None = 0UL,
        MarkAsReadAfter = 1UL,
        UserName = 1UL << 1,
        PodcastFolderPath = 1UL << 2,
        SessionId = 1UL << 3,
        FeedUpdatePeriod = 1UL << 4,
        AlertUpdatePeriod = 1UL << 5,
        FeedLifetime = 1UL << 6,
        ProxySetting = 1UL << 7,
        AlertsMaxDate = 1UL << 8,
        AlertsManager = 1UL << 9,
        AlertsMarquee = 1UL << 10,
        AlertsPopup = 1UL << 11,
        AlertsNewWindowPerAlert = 1UL << 12,
        AlertsShowSeconds = 1UL << 13,
        UserAlias = 1UL << 14,
        /// <summary>
        /// Sets all 64 bits, so an AND or HasFlag test against any other member succeeds.
        /// </summary>
        Unknown = UInt64.MaxValue
    }
}
