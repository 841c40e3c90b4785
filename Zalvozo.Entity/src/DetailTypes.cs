using System;

namespace Zalvozo.Entity
{
	/// <summary>
	///     Defines which detail objects are returned by a <see cref="Objects.DetailProvider">detail provider</see>. If the
	///     desired detail
	///     object is available it will be added to the supplied object.
	///     <para>Example How To Call:</para>
	///     <para>item = (item as Item).GetDetail(Entity.DetailTypes.Tags | Entity.DetailTypes.UserRating)</para>
	/// </summary>
	[Flags]
	[Serializable]
	public enum DetailTypes
	{
		/// <summary>
		///     Additional Detail Objects will NOT be returned
		/// </summary>
		None = 0x0,

		/// <summary>
		///     Gets all available basic properties.
		/// </summary>
		BasicProperties = 0x1,

		/// <summary>
		///     Gets the rating of the user.
		/// </summary>
		UserRating = 0x2,

		/// <summary>
		///     Gets the community wide rating.
		/// </summary>
		CommunityRating = 0x4,

		/// <summary>
		///     Gets the world wide rating.
		/// </summary>
		WorldRating = 0x8,

		/// <summary>
		///     Gets all ratings (user, community and world).
		/// </summary>
		Ratings = UserRating | CommunityRating | WorldRating,

		/// <summary>
		///     Retrieve all Tags belonging to the user
		/// </summary>
		UserTags = 0x10,

		/// <summary>
		///     Retrieve available Tags belonging to the the public namespace and the users community
		/// </summary>
		PopularTags = 0x20,

		/// <summary>
		///     Retrieves all tags (sum of UserTags and PopularTags)
		/// </summary>
		Tags = UserTags | PopularTags,

		/// <summary>
		///     Retrieve comments from all users.
		/// </summary>
		Comments = 0x40,

		/// <summary>
		///     Gets all available ratings, tags and comments at this time
		/// </summary>
		RatingsTagsComments = Ratings | Tags | Comments,

		/// <summary>
		///     Get all Detail Objects
		/// </summary>
		All = Ratings | Tags | Comments | BasicProperties
	}
}
