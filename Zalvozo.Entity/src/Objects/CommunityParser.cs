/*
 * Builds a Community object tree from XML and saves or loads one through XmlSerializer. Parse
 * checks for a Community root and passes its Folder child to ParseFolderElements, with the
 * community itself as the container. It then overwrites the community-level fields through
 * ParsePartialCommunityInfo and finally runs SetParentToItems to fill in every Parent and
 * SortOrder. ParseFolderElements walks the direct child elements, creates an object for each
 * recognised name, fills it with ParseItemElements plus a type-specific parser, and recurses
 * through folders and feeds. Missing optional elements leave the target's values untouched; bad
 * ids, bad statuses and missing required elements raise FormatException, while malformed dates,
 * flags and referred ids are skipped.
 */
using System;
using System.Globalization;
using System.IO;
using System.Web;
using System.Xml;
using System.Xml.Serialization;
using Zalvozo.Entity.Objects;
using Zalvozo.Entity.Objects.Validators;

namespace Zalvozo.Entity.Objects
{
	/// <summary>
	/// Provides recurcive parser of XmlNode. Implement a parser for Community object.
	/// </summary>
	public static class CommunityParser
	{
		/// <summary>
		/// Names are compared case-sensitively. Root and child names go through string equality and
		/// the switch. Field elements go through SelectSingleNode, where a plain name is an XPath
		/// child step that finds only the first direct child element of that name, so values inside
		/// nested items never leak into their parent.
		/// </summary>
		private const string __XmlCommunityElement = "Community";
		private const string __XmlBookmarkElement = "Bookmark";
        private const string __XmlFolderElement = "Folder";
        private const string __XmlRssFeedElement = "RssFeed";
		private const string __XmlPodcastFeedElement = "PodcastFeed";
		private const string __XmlAlertCategoryElement = "AlertCategory";
		private const string __XmlIdAttribute = "Id";
		private const string __XmlMinibrowserAttribute = "HasMinibrowserUrl";
		private const string __XmlAutoSubscribeAttribute = "AutoSubscribe";
		private const string __XmlBrandNameAttribute = "BrandName";
		private const string __XmlNameElement = "Name";
        private const string __XmlUrlElement = "Url";
        private const string __XmlDescriptionElement = "Description";
        private const string __XmlLoginElement = "Login";
        private const string __XmlPasswordElement = "Password";
		private const string __XmlThumbnailElement = "Thumbnail";
        private const string __XmlImageElement = "Image";
        private const string __XmlDateElement = "Date";
        private const string __XmlImageLinkElement = "ImageLink";
        private const string __XmlLinkElement = "Link";
		
		private const string __XmlStyleCSSElement = "StyleCSS";
		private const string __XmlLayoutXSLElement = "LayoutXSL";
		private const string __XmlFolderOpenState = "IsOpen"; //documentation says it should be "Opened"...different from Item naming !!!!
        private const string __XmlMediaPaneElement = "MediaPane";
        private const string __XmlTooltipElement = "Tooltip";
        private const string __XmlIsReadOnlyElement = "IsReadOnly";
        private const string __XmlIsPublishedElement = "IsPublished";
        private const string __XmlIsFlaggedElement = "IsFlagged";
        private const string __XmlIsModifiedElement = "IsModified";
        private const string __XmlReferredObjectElement = "ReferredObject";
        private const string __XmlStatusElement = "Status";
        private const string __XmlPathElement = "Path";
		private const string __XmlAssociatedStatus = "AssociatedStatus";
		private const string __XmlAssociatedTooltip = "AssociatedTooltip";
		private const string __XmlAssociatedStylesheet = "AssociatedStylesheet";

		/// <summary>
		/// Element names for leaf items, matched in the ParseFolderElements switch next to the
		/// container names above.
		/// </summary>
		private const string __XmlRssItemElement = "RssItem";
		private const string __XmlPodcastItemElement = "PodcastItem";
        private const string __XmlAlertItemElement = "AlertItem";
        private const string __XmlSearchElement = "Search";
        private const string __XmlWebNoteElement = "WebNote";
        private const string __XmlContentElement = "Content";
        private const string __XmlCreationDateElement = "CreationDate";
        private const string __XmlUidElement = "Uid";
        private const string __XmlEnclosureElement = "Enclosure";
        private const string __XmlDateCreatedElement = "DateCreated";
        private const string __XmlDateModifiedElement = "DateModified";


        #region Root parsers
        /// <summary>
        /// A root other than Community leaves result unparsed, yet SetParentToItems still renumbers
        /// whatever children result already holds.
        /// </summary>
        public static void Parse(XmlElement root, Community result)
		{
			if(root.Name.Equals(__XmlCommunityElement))
			{
                // The Folder element is parsed into the community itself, including its Id and
                // Name, so it must carry a valid Guid Id attribute. ParsePartialCommunityInfo runs
                // afterwards and overwrites those common fields with the community's own values,
                // which is why it comes second.
                XmlElement folderRoot = (XmlElement) root.SelectSingleNode(__XmlFolderElement);
				if(folderRoot != null)
					ParseFolderElements(folderRoot, result);

				ParsePartialCommunityInfo(root, result);
			}

			// normalize root item.
			SetParentToItems(result);
		}

		/// <summary>
		/// Reads community-level data. The Id attribute and the Name element are required and throw
		/// FormatException when absent; everything else is optional. This method is public and does
		/// not touch children, so it can also run on its own.
		/// </summary>
		public static void ParsePartialCommunityInfo(XmlElement root, Community dest)
		{
			// Collection information.
			string id = root.GetAttribute(__XmlIdAttribute);

			if(!string.IsNullOrEmpty(id))
			{
				try
				{
					// A non-Guid Id is rethrown as FormatException, with the parse error kept as
					// the inner exception.
					dest.Id = new Guid(id);
				}
				catch(Exception e)
				{
					throw new System.FormatException("Invalid Collection Id value.", e);
				}

                XmlElement node = (XmlElement) root.SelectSingleNode(__XmlNameElement);

				if(node == null)
					throw new System.FormatException("Collection name element is missing.");

				// Unlike item names, the community name is not HTML-decoded before ProcessName;
				// slashes still become underscores and the text is cut to Item.MaxNameLength.
				dest.Name = ProcessName(node.InnerText);

                node = (XmlElement)root.SelectSingleNode(__XmlUrlElement);

				if(node != null)
					dest.Url = node.InnerText;

				node = (XmlElement)root.SelectSingleNode(__XmlDescriptionElement);

				if(node != null)
					dest.Description = node.InnerText;

                node = (XmlElement)root.SelectSingleNode(__XmlImageElement);

				if (node != null)
                    dest.Image = node.InnerText;

				node = (XmlElement)root.SelectSingleNode(__XmlDateCreatedElement);

                if (node != null && !string.IsNullOrEmpty(node.InnerText))
                {
                    try
                    {
                        // Parsing uses the invariant culture. A value with no offset comes back
                        // unspecified, and ToLocalTime treats it as UTC and shifts it into the
                        // machine's zone. Unparseable text keeps the previous DateCreated.
                        dest.DateCreated = DateTime.Parse(node.InnerText, DateTimeFormatInfo.InvariantInfo).ToLocalTime();
                    }
                    catch (FormatException)
                    {
                    }
                }

                node = (XmlElement)root.SelectSingleNode(__XmlDateModifiedElement);

                if (node != null && !string.IsNullOrEmpty(node.InnerText))
                {
                    try
                    {
                        // Same rule as DateCreated: empty or unparseable text leaves DateModified
                        // as it was.
                        dest.DateModified = DateTime.Parse(node.InnerText, DateTimeFormatInfo.InvariantInfo).ToLocalTime();
                    }
                    catch (FormatException)
                    {
                    }
                }

                ParseMediaPaneAndTooltip(root, dest);

                node = (XmlElement)root.SelectSingleNode(__XmlStatusElement);

                if (node != null && !string.IsNullOrEmpty(node.InnerText))
				{
					try
					{
                        // Enum.Parse is case-sensitive and accepts member names or numeric
                        // strings. Text it rejects becomes a FormatException with no inner
                        // exception.
                        dest.Status = (CommunityStatus)Enum.Parse(typeof(CommunityStatus), node.InnerText);
					}
					catch(ArgumentException)
					{
						throw new FormatException("Invalid collection status element.");
					}
				}

				node = (XmlElement)root.SelectSingleNode(__XmlPathElement);

				// The Path element is stored in SeiUrl.
				if(node != null)
					dest.SeiUrl = node.InnerText;
			}
			else
				throw new FormatException("Collection Id element is missing.");
		}

		#endregion

        #region Common Items Parsers

        /// <summary>
        /// Shared by community and item parsing; an absent MediaPane or Tooltip element keeps the
        /// existing value.
        /// </summary>
        private static void ParseMediaPaneAndTooltip(XmlElement root, Item dest)
        {
            XmlElement node = (XmlElement)root.SelectSingleNode(__XmlMediaPaneElement);

            if (node != null)
            {
                dest.MediaPaneUrl = node.InnerText;
            }

            node = (XmlElement)root.SelectSingleNode(__XmlTooltipElement);

            if (node != null)
            {
                dest.Tooltip = node.InnerText;
            }
        }

        /// <summary>
        /// FileMode.Create replaces an existing file. Any exception from opening the file or
        /// serializing is swallowed and reported only as false.
        /// </summary>
        public static bool SerializeCommunity(Community community, string fileName)
        {
            try
            {
                // The serializer is built for the base Item type and handed the Community
                // instance. DeserializeCommunity builds it the same way, so both directions use
                // one format.
                XmlSerializer serializer = new XmlSerializer(typeof(Item));
                using (Stream stream = File.Open(fileName, FileMode.Create))
                {
                    serializer.Serialize(stream, community);
                }
                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Returns null on any failure, including a missing file, invalid XML or a root object that
        /// cannot be cast to Community.
        /// </summary>
        public static Community DeserializeCommunity(string fileName)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Item));
                using (Stream stream = File.Open(fileName, FileMode.Open))
                {
                    Community community = (Community)serializer.Deserialize(stream);
                    // normalize root item.
                    SetParentToItems(community);

                    return community;
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Normalizes parent items and fix hierarchy links (has side effect ...)
        /// </summary>
        /// <param name="folder">Parent items contatiner.</param>
        public static void SetParentToItems(ItemContainer folder)
		{
			// Depth-first walk: each child's Parent becomes its container and its SortOrder
			// becomes its index there, so the third child gets SortOrder 2. Any child that is a
			// Folder, including derived types, is renumbered recursively. Parse and
			// DeserializeCommunity both end with this call, so loaded trees have consistent links.
			for(int i = 0; i < folder.Count; i++)
			{
				Item item = folder.ChildItems[i];

				item.Parent = folder;
				item.SortOrder = i;

				Folder subFolder = item as Folder;

				if(null != subFolder)
				{
					SetParentToItems(subFolder);
				}
			}
		}

		#endregion

		#region Container Parsers

		/// <summary>
		/// Fills the common item fields first, then the folder-only state, then turns each direct
		/// child element into a child object. Feeds and alert categories reach this method through
		/// their own parsers, so they can hold children too.
		/// </summary>
		private static void ParseFolderElements(XmlElement element, ItemContainer dest)
        {
            ParseItemElements(element, dest);

            // The open state is taken from the attribute first, and from a child element only when
            // the attribute is missing or empty.
            string open = element.GetAttribute(__XmlFolderOpenState);

            // may be another storage format in future releases (still not clear from docs)
			if (string.IsNullOrEmpty(open))
			{
                // try to reach Opened element
                XmlNode isOpenNode = element.SelectSingleNode(__XmlFolderOpenState);

                if (isOpenNode != null)
                {
                    open = isOpenNode.InnerText;
                }
			}

			// try parse Opened
            bool isOpened;

			// Applied only when the target's Type is ItemType.Folder and bool.TryParse accepts the
			// text ("true" or "False", but not "1"). Other containers and bad text keep IsOpened
			// unchanged.
			if (dest.Type == ItemType.Folder && !string.IsNullOrEmpty(open) && 
				bool.TryParse(open, out isOpened))
			{
				((Folder)dest).IsOpened = isOpened;
			}

			if (dest.Type == ItemType.Folder)
			{
				// AssociatedStatus is likewise read only for plain folders.
				ParseAssociatedProperties(element, (Folder)dest);
			}

			// process child nodes.
            for (XmlNode node = element.FirstChild; node != null; node = node.NextSibling)
            {
				// Comments and white space between the elements are skipped.
				XmlElement child = node as XmlElement;
				if (child == null)
					continue;

				// Field elements such as Name or Url also appear here as children; they fall
				// through to the default branch and are ignored, as are unknown names.
				switch (child.Name)
				{
					case __XmlBookmarkElement:
						{
							Bookmark bookmark = new Bookmark();
							// Bookmarks carry only the common item fields.
							ParseItemElements(child, bookmark);
							dest.InsertChild(-1, bookmark);
							break;
						}
					case __XmlFolderElement:
						{
							Folder folder = new Folder();
							// Recursion handles folders nested to any depth.
							ParseFolderElements(child, folder);
							dest.InsertChild(-1, folder);
							break;
						}
					case __XmlRssFeedElement:
						{
							RssFeed folder = new RssFeed();
							// ParseRssFeedElements itself calls ParseFolderElements, so one call
							// gives a feed its common fields, its children and its feed fields;
							// the same applies to podcast feeds below.
							ParseRssFeedElements(child, folder);
							dest.InsertChild(-1, folder);
							break;
						}
					case __XmlPodcastFeedElement:
						{
							PodcastFeed folder = new PodcastFeed();
							ParseRssFeedElements(child, folder);
							dest.InsertChild(-1, folder);
							break;
						}
					case __XmlAlertCategoryElement:
						{
							AlertCategory folder = new AlertCategory();
							// Alert categories chain through ParseRssFeedElements as well, so they
							// also require a Url element.
							ParseAlertCategoryElements(child, folder);
							dest.InsertChild(-1, folder);
							break;
						}
					case __XmlRssItemElement:
						{
							RssItem item = new RssItem();
							ParseItemElements(child, item);
							// Common fields are parsed first, then the type-specific ones. For a
							// podcast item, the specific parser also covers the RSS item fields.
							ParseRssItemElements(child, item);
							dest.InsertChild(-1, item);
							break;
						}
					case __XmlPodcastItemElement:
						{
							PodcastItem item = new PodcastItem();
							ParseItemElements(child, item);
							ParsePodcastItemElements(child, item);
							dest.InsertChild(-1, item);
							break;
						}
					case __XmlAlertItemElement:
						{
							AlertItem item = new AlertItem();
							ParseItemElements(child, item);
							ParseAlertItemElements(child, item);
							dest.InsertChild(-1, item);
							break;
						}
					case __XmlSearchElement:
						{
							Search item = new Search();
							// ParseItemElements assigns the Url text to Search.Url, whose setter
							// parses it into engine, method and query. Name is read earlier, so a
							// Name element in the XML wins over the name derived from the query.
							ParseItemElements(child, item);
							ParseSearchElements(child, item);
							dest.InsertChild(-1, item);
							break;
						}
					case __XmlWebNoteElement:
						{
							WebNote item = new WebNote();
							ParseItemElements(child, item);
							ParseWebNoteElements(child, item);
							dest.InsertChild(-1, item);
							break;
						}
					default:		// unknown element
						{
							break;
						}
				}
			}
		}

		#endregion

        #region Object Parsers

		/// <summary>
		/// An empty or missing AssociatedStatus keeps the current value; unparseable text becomes a
		/// FormatException wrapping the ArgumentException.
		/// </summary>
		private static void ParseAssociatedProperties(XmlNode element, Folder dest)
		{
			XmlNode node = element.SelectSingleNode(__XmlAssociatedStatus);
            if (node != null && !string.IsNullOrEmpty(node.InnerText))
			{
				try
				{
                    dest.AssociatedStatus = (CommunityStatus)Enum.Parse(typeof(CommunityStatus), node.InnerText);
				}
				catch (ArgumentException ex)
				{
					throw new FormatException("Invalid AssociatedStatus value.", ex);
				}
			}
		}

        /// <summary>
        /// Reads the fields every item shares. The Id attribute is mandatory: a missing attribute
        /// yields an empty string, new Guid rejects it, and the whole parse fails with
        /// FormatException.
        /// </summary>
        private static void ParseItemElements(XmlElement element, Item dest)
        {
            // Id.
            string id = element.GetAttribute(__XmlIdAttribute);

            try
            {
                dest.Id = new Guid(id);
            }
            catch (Exception e)
            {
                throw new FormatException("Invalid Id value.", e);
            }

			XmlNode node = element.SelectSingleNode(__XmlNameElement);

			if(node!=null)
				dest.Name = ProcessName(HttpUtility.HtmlDecode(node.InnerText));
			
			node = element.SelectSingleNode(__XmlDescriptionElement);

			if (node != null)
				dest.Description = node.InnerText;

            node = element.SelectSingleNode(__XmlUrlElement);

			if(node!=null)
				dest.Url = node.InnerText;

			node = element.SelectSingleNode(__XmlIsReadOnlyElement);
			
			bool flag;
			
			// bool.TryParse accepts only true or false, in any letter case; any other text leaves
			// the flag unchanged. The same holds for IsModified and IsFlagged.
			if(node!=null && bool.TryParse(node.InnerText, out flag))
				dest.IsReadOnly = flag;

			node = element.SelectSingleNode(__XmlIsModifiedElement);

			if (node != null && bool.TryParse(node.InnerText, out flag))
				dest.IsModified = flag;

			node = element.SelectSingleNode(__XmlIsFlaggedElement);

			if (node != null && bool.TryParse(node.InnerText, out flag))
				dest.IsFlagged = flag;

			node = element.SelectSingleNode(__XmlReferredObjectElement);

			if(node!=null)
				try
				{
					// A ReferredObject that is not a Guid is dropped silently, keeping the
					// previous value.
					dest.ReferredObject = new Guid(node.InnerText);
				}
				catch
				{
				}

			node = element.SelectSingleNode(__XmlDateCreatedElement);

			if(node!=null)
                try
                {
                    // Unlike the community parser, empty date text is also tried here, and every
                    // exception is swallowed, so a bad date never aborts item parsing.
                    dest.DateCreated = DateTime.Parse(node.InnerText, DateTimeFormatInfo.InvariantInfo).ToLocalTime();
                }
                catch (Exception)
                {
                }

			node = element.SelectSingleNode(__XmlDateModifiedElement);

			if(node!=null)
                try
                {
                    dest.DateModified = DateTime.Parse(node.InnerText, DateTimeFormatInfo.InvariantInfo).ToLocalTime();
                }
                catch (Exception)
                {
                }

			node = element.SelectSingleNode(__XmlStyleCSSElement);

			if(node!=null)
				dest.StyleCSS = node.InnerText;

			node = element.SelectSingleNode(__XmlLayoutXSLElement);

			if(node!=null)
				dest.LayoutXSL = node.InnerText;

            // dest is typed as Item here, so media pane and tooltip parsing is shared with
            // ParsePartialCommunityInfo.
            ParseMediaPaneAndTooltip(element, dest);
        }

        /// <summary>
        /// Feed parsing runs in this order: common fields and children first, then the Url check,
        /// then the feed-only fields.
        /// </summary>
        private static void ParseRssFeedElements(XmlElement element, RssFeed dest)
		{
			// parse common properties
			ParseFolderElements(element, dest);
			// parse properties specific to RssFeed

            XmlNode node = element.SelectSingleNode(__XmlUrlElement);

			// The Url value was already stored by ParseItemElements, so this check only enforces
			// that the element exists. When it fails, dest has already been partly filled,
			// children included.
			if(node==null)
				throw new FormatException("Url element is missing.");

			node = element.SelectSingleNode(__XmlLoginElement);

			if(node!=null)
				dest.Login = node.InnerText;

			node = element.SelectSingleNode(__XmlPasswordElement);

			if(node!=null)
				dest.Password = node.InnerText;

			node = element.SelectSingleNode(__XmlImageElement);

			if(node!=null)
				dest.Image = node.InnerText;

			node = element.SelectSingleNode(__XmlImageLinkElement);

			if(node!=null)
				dest.ImageLink = node.InnerText;

			node = element.SelectSingleNode(__XmlLinkElement);

			if(node!=null)
				dest.Link = node.InnerText;
		}

		/// <summary>
		/// Adds Content and Uid to an item whose common fields the caller has already parsed.
		/// </summary>
		private static void ParseRssItemElements(XmlElement element, RssItem dest)
		{
			// parse properties specific to RssItem

			XmlNode node = element.SelectSingleNode(__XmlContentElement);

			if(node!=null)
				dest.Content = node.InnerText;

			node = element.SelectSingleNode(__XmlUidElement);

			if(node!=null)
				dest.Uid = node.InnerText;

		}

		/// <summary>
		/// Parses the RSS item fields first, then adds Enclosure.
		/// </summary>
		private static void ParsePodcastItemElements(XmlElement element, PodcastItem dest)
		{
			// parse common properties
			ParseRssItemElements(element, dest);
			// parse properties specific to PodcastItem

			XmlNode node = element.SelectSingleNode(__XmlEnclosureElement);

			if(node!=null)
				dest.Enclosure = node.InnerText;
		}

		/// <summary>
		/// AlertCategory parsing stacks on feed parsing: folder fields, children and feed fields
		/// come first, then subscription and thumbnail.
		/// </summary>
		private static void ParseAlertCategoryElements(XmlElement element, AlertCategory dest)
		{
			// parse common properties
			ParseRssFeedElements(element, dest);
			// parse properties specific to AlertCategory

			string autoSubscribeAttr = element.GetAttribute(__XmlAutoSubscribeAttribute);

			if(!string.IsNullOrEmpty(autoSubscribeAttr))
			{
				// Convert.ToBoolean accepts only true or false in any letter case and throws
				// FormatException on other text, which escapes and aborts the parse. "false"
				// leaves Subscribed as it was rather than clearing it.
				if(Convert.ToBoolean(autoSubscribeAttr))
					dest.Subscribed = true;
			}

			XmlNode tmpNode = element.SelectSingleNode(__XmlThumbnailElement);

			if(tmpNode!=null)
				dest.Thumbnail = tmpNode.InnerText;
		}

		#endregion
        #region Item Parsers

        /// <summary>
        /// Alert items add only Uid on top of the common fields.
        /// </summary>
        private static void ParseAlertItemElements(XmlElement element, AlertItem dest)
        {
            XmlNode node = element.SelectSingleNode(__XmlUidElement);

            if (node != null)
            {
                dest.Uid = node.InnerText;
            }
        }

        /// <summary>
        /// Search state arrives through the Url element that ParseItemElements has already
        /// assigned.
        /// </summary>
        private static void ParseSearchElements(XmlElement element, Search dest)
        {
        }

        private static void ParseWebNoteElements(XmlElement element, WebNote dest)
        {

        }
        #endregion

        /// <summary>
        /// Swaps each forward or back slash for an underscore, then cuts the text to
        /// Item.MaxNameLength characters; "a/b\c" becomes "a_b_c". The swaps keep the length, so
        /// the cut counts the same characters as the input.
        /// </summary>
        private static string ProcessName(string name)
		{
			string processed = name;

            // replace invalid characters (//, \\ )
            processed = processed.Replace("/", "_");
            processed = processed.Replace("\\", "_");

			if (processed.Length > Item.MaxNameLength)
			   processed = processed.Remove(Item.MaxNameLength);

			return processed;
		}
	}
}
