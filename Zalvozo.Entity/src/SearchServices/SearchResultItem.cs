/*
 * Wraps a search hit: the matched Item, its rating and tags, and optional parent and community
 * values that override the item's own when supplied.
 */
using System;
using System.Collections.Generic;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity.SearchServices
{
    public class SearchResultItem
    {
        private readonly Item item;
        private readonly double rating;
        private readonly IList<string> tags;
    	private readonly Guid? parentId;
    	private readonly string parentName;
    	private readonly Guid? communityId;

		/// <summary>
		/// This constructor leaves parentId, parentName and communityId null, so the three
		/// properties below always read from the item.
		/// </summary>
		public SearchResultItem(Item item, double rating, IList<string> tags)
        {
            this.item = item;
            // The tags list is kept by reference, not copied.
            this.tags = tags;
            this.rating = rating;
        }

    	/// <summary>
    	/// A null parentId or communityId falls back to the item's own value, and a null
    	/// parentName to the name of the item's parent.
    	/// </summary>
    	public SearchResultItem(Item item, Guid? parentId, string parentName, Guid? communityId, double rating,
    		IList<string> tags)
    		: this(item, rating, tags)
    	{
    		this.parentId = parentId;
    		this.parentName = parentName;
    		this.communityId = communityId;
    	}

    	public Item Item
        {
            get
            {
                return item;
            }
        }

        public double Rating
        {
            get
            {
                return rating;
            }
        }

        public IList<string> Tags
        {
            get
            {
                return tags;
            }
        }

    	public Guid? ParentId
    	{
    		// Example: built with a null parentId, this returns item.ParentId; built with a GUID,
    		// that GUID wins.
    		get { return parentId ?? item.ParentId; }
    	}

    	public string ParentName
    	{
    		get { return parentName ?? (item.Parent != null ? item.Parent.Name : null); }
    	}

    	public Guid CommunityId
    	{
    		// The fallback to item.CommunityId makes this a plain Guid that is never null.
    		get { return communityId ?? item.CommunityId; }
    	}
    }
}
