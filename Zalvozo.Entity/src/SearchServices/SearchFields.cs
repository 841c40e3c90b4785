/*
 * Bit flags naming the fields an advanced search may target, combined with the | operator. Each
 * single field owns one bit, from 1 << 0 up to 1 << 11.
 */
using System;

namespace Zalvozo.Entity.SearchServices
{
	/// <summary>
	///     Search fields to target in advanced search query
	/// </summary>
	[Flags]
	public enum SearchFields
	{
		None = 0x0,
		Name = 1 << 0,
		Description = 1 << 1,
		Tooltip = 1 << 2,
		CommentSubject = 1 << 3,
		CommentText = 1 << 4,
		Tags = 1 << 5,
		UrlTitle = 1 << 6,
		UrlDescription = 1 << 7,
		UrlValue = 1 << 8,
		RssItemName = 1 << 9,
		RssItemDescription = 1 << 10,
		RssItemTooltip = 1 << 11,

		ObjectFields = Name | Description | Tooltip,
		CommentFields = CommentSubject | CommentText,
		TagFields = Tags,
		UrlFields = UrlTitle | UrlDescription | UrlValue,
		RssItemFields = RssItemName | RssItemDescription | RssItemTooltip,

		/// <summary>
		/// Default sets bits 0 to 5 (value 63) and leaves out the url and RSS item fields. All sets
		/// all twelve bits, giving 4095.
		/// </summary>
		Default = ObjectFields | CommentFields | TagFields,
		All = Name | Description | Tooltip | CommentSubject | CommentText | Tags | UrlTitle | UrlDescription | UrlValue | RssItemName | RssItemDescription | RssItemTooltip
	}
}
