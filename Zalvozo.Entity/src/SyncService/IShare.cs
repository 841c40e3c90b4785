/*
 * Folder sharing: share a folder into a preferred community with invitations, reshare or revert
 * it, and list or restore deleted folders.
 */
using System;
using System.Collections.Generic;
using Zalvozo.Entity.Invitations;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity.SyncService
{
    public interface IShare
    {
        void ShareFolder(Folder folder, Guid preferredCommunityId, IEnumerable<Invitation> invitations);
        void ReshareFolder(Folder folder);
        void RevertPublishedFolder(Folder folder);
        IList<Folder> GetDeletedFolders();
        void RestoreDeletedFolders(IEnumerable<Folder> deletedFolders);
        /// <summary>
        /// Parameterless overload, next to the one that takes an explicit set of folders.
        /// </summary>
        void RestoreDeletedFolders();
    }
}
