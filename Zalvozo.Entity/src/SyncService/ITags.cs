using System;
using System.Collections.Generic;

using Zalvozo.Entity.Objects;
using Zalvozo.Entity.RTC;

namespace Zalvozo.Entity.SyncService
{
	/// <summary>
	/// Defines the tagging behavior
	/// </summary>
    public interface ITags
    {
        /// <summary>
        /// Sets the object tags.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="tags">The tags.</param>
        void SetObjectTags(Item item, string[] tags);

        /// <summary>
        /// Sets URL tags.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <param name="tags">The tags.</param>
        /// <param name="replace">if set to <c>true</c> [replace].</param>
        void SetUrlTags(string url, string[] tags, bool replace);

        /// <summary>
        /// Gets the recent tags.
        /// </summary>
        IList<string> GetRecentTags();

        /// <summary>
        /// Gets the object details.
        /// </summary>
        /// <param name="obj">The obj.</param>
        ObjectDetails GetObjectDetails(Item obj);

        /// <summary>
        /// Gets the object details async.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <param name="forceUpdate">if set to <c>true</c> [force update].</param>
        void GetObjectDetailsAsync(Item obj, DetailTypes detailTypes, bool forceUpdate);

        /// <summary>
        /// A Guid? community id lets the call be made without naming a community.
        /// </summary>
        ObjectDetails GetUrlDetails(string url, Guid? communityId);
        /// <summary>
        /// forceUpdate skips cached details; results arrive through ITicket.OnUrlDetailsChanged.
        /// </summary>
        void GetUrlDetailsAsync(string url, Guid? communityId, bool forceUpdate);

        /// <summary>
        /// GetAllUserTags covers every tag of the user; GetRecentTags only recent ones.
        /// </summary>
        IList<string> GetAllUserTags();
        /// <summary>
        /// Get the UrlAttributes for the specified url
        /// </summary>
        UrlAttributes GetUrlAttributes(string url);
        
		/// <summary>
		/// Updates UrlAttributes for the specified url 
		/// </summary>
		void UpdateUrlAttributes(string url, string name, string description);
    }
}
