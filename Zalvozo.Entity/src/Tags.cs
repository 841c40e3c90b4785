using System;
using System.Collections.Generic;

namespace Zalvozo.Entity
{
	/// <summary>
	///     Tags for a <see cref="Objects.ITag">tag-able</see> object.
	/// </summary>
	public class Tags
	{
		/// <summary>
		/// Each list may be null if the list constructor or a setter is given null.
		/// </summary>
		private IList<Tag> userTags;
		private IList<Tag> recentTags;
		private IList<Tag> popularTags;

		/// <summary>
		///     Creates an empty tag set.
		/// </summary>
		public Tags()
		{
			this.userTags = new List<Tag>();
			this.recentTags = new List<Tag>();
			this.popularTags = new List<Tag>();
		}

		/// <summary>
		///     Creates a tag set bases on given tag lists.
		/// </summary>
		/// <param name="userTags">User tags.</param>
		/// <param name="recentTags">Recent or last used tags.</param>
		/// <param name="popularTags">Most used tags.</param>
		public Tags(IList<Tag> userTags, IList<Tag> recentTags, IList<Tag> popularTags)
		{
			// The lists are stored by reference, not copied.
			this.userTags = userTags;
			this.recentTags = recentTags;
			this.popularTags = popularTags;
		}

		/// <summary>
		///     Creates a tag set bases on given tag lists.
		/// </summary>
		/// <param name="userTags">User tags.</param>
		/// <param name="recentTags">Recent or last used tags.</param>
		/// <param name="popularTags">Most used tags.</param>
		public Tags(IEnumerable<String> userTags, IEnumerable<String> recentTags, IEnumerable<String> popularTags)
			: this()
		{
			// Throws if any of the three sequences is null. Recent tags are built with the same
			// flags as user tags.
			foreach (String userTag in userTags)
				this.userTags.Add(new Tag(userTag, true, false));

			foreach (String popularTag in popularTags)
				this.popularTags.Add(new Tag(popularTag, false, true));

			foreach (String recentTag in recentTags)
				this.recentTags.Add(new Tag(recentTag, true, false));
		}

		/// <summary>
		///     Creates a tag set bases on given tag list.
		///     All user tags must have "IsOwned == true" and all most used tags must have "IsPopular == true".
		/// </summary>
		/// <param name="tags">Compounded tag list.</param>
		public Tags(IEnumerable<Tag> tags)
			: this()
		{
			// A tag that is both owned and popular goes into both lists, and one that is neither
			// is dropped. Recent tags are never filled here.
			foreach (Tag tag in tags)
			{
				if (tag.IsOwned)
					userTags.Add(tag);

				if (tag.IsPopular)
					popularTags.Add(tag);
			}
		}

		/// <summary>
		///     Gets / Sets owned tags for a tag-able object.
		/// </summary>
		public IList<Tag> UserTags
		{
			get { return this.userTags; }
			set { this.userTags = value; }
		}

		/// <summary>
		///     Gets / Sets recent or last used tags for a tag-able object.
		/// </summary>
		public IList<Tag> RecentTags
		{
			get { return this.recentTags; }
			set { this.recentTags = value; }
		}

		/// <summary>
		///     Gets / Sets most used tags for a tag-able object.
		/// </summary>
		public IList<Tag> PopularTags
		{
			get { return this.popularTags; }
			set { this.popularTags = value; }
		}
	}
}
