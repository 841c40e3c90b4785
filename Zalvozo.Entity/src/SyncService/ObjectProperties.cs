/*
 * Flags over a 64-bit value naming object properties. Bit 63, Invalidate, is folded into many
 * members, and several names share one value, so code must test bits rather than tell members
 * apart by name.
 */
using System;
namespace Zalvozo.Entity.SyncService
{
    [FlagsAttribute()]
    public enum ObjectProperties : ulong
    {
        None = 0UL,
        /// <summary>
        /// Top bit. ANDing a value with Invalidate shows whether any member that carries it is set.
        /// </summary>
        Invalidate = 1UL << 63,
        /// <summary>
        /// Bit 0 plus bit 63, which is 0x8000000000000001.
        /// </summary>
        Name = 1UL | Invalidate,
        Description = (1UL << 1 | Invalidate),
        /// <summary>
        /// Members equal to 0 (ReadOnly, Login, Password, Uid, the Date members and Missing) carry
        /// no bit, so ORing them adds nothing and HasFlag on them is always true.
        /// </summary>
        ReadOnly = 0UL,
        MediaPaneUrl = 1UL << 2,
        Tooltip = 1UL << 3,
        Url = 1UL << 4 | Invalidate,
        /// <summary>
        /// SearchProperty, Searcher, Method, Location and LastExecutionTime all equal bits 4, 5 and
        /// 63, so they cannot be told apart, and each contains Url.
        /// </summary>
        SearchProperty = 1UL << 4 | 1UL << 5 | Invalidate,
        Searcher = 1UL << 4 | 1UL << 5 | Invalidate,
        Method = 1UL << 4 | 1UL << 5 | Invalidate,
        Location = 1UL << 4 | 1UL << 5 | Invalidate,
        LastExecutionTime = 1UL << 4 | 1UL << 5 | Invalidate,
        Image = 1UL << 6,
        Login = 0UL,
        Password = 0UL,
        Subscribed = 1UL << 7 | Invalidate,
        Link = 1UL << 8 | Invalidate,
        /// <summary>
        /// ImageLink, DateLastUpdated, MaxItemCount, UpdatePeriod and Content each equal Invalidate
        /// alone.
        /// </summary>
        ImageLink = Invalidate,
        DateLastUpdated = Invalidate,
        MaxItemCount = Invalidate,
        UpdatePeriod = Invalidate,
        /// <summary>
        /// SkipDownloadNumber and SkipDownloadTime share bit 9.
        /// </summary>
        SkipDownloadNumber = 1UL << 9,
        SkipDownloadTime = 1UL << 9,
        UnRead = 1UL << 10,
        Downloading = 1UL << 11,
        Downloaded = 1UL << 12,
        Uid = 0UL,
        Community = 1UL << 14,
        Content = Invalidate,
        Rebuild = 1UL << 15 | Invalidate,
        IsModified = 1UL << 16,
        IsPublished = 1UL << 17,
        Parent = 1UL << 18,
        ChildBeenMoved = 1UL << 19,
        IsFlagged = 1UL << 20,
        IsBanned = 1UL << 21,
        Status = 1UL << 22,
        IsAlertCategory = 1UL << 23 | Invalidate,
        ContextItemId = 1UL << 24,
        VersionNumber = 1UL << 25,
        LastUpdateFailedDate = 1UL << 26,
        IsOpened = 1UL << 27,

        DateChanged = 0UL,
        DateModified = 0UL,
        DateCreated = 0UL,
        Missing = 0UL
    }
}
