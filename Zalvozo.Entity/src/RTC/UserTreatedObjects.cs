/*
 * Defines two types. UrlAttributes is a mutable record for a URL with its ID, title, description
 * and optional IDs of the last flagged, subscribed and alerted objects. UserTreatedObjects is an
 * immutable serializable bundle of one user's commented, rated and tagged items. Each shorter
 * UrlAttributes constructor forwards to a longer one, ending at the seven-argument constructor,
 * which alone assigns the fields.
 */
using System;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity.RTC
{
	public class UrlAttributes
	{
        /// <summary>
        /// The  special ID to query about all URLs that have ANY attributes.
        /// </summary>
        public static readonly Guid AnywhereId = new Guid("99564c8f-6f4f-47c2-9463-1105c6d3bd1c");

        /// <summary>
        /// Guid.Empty when no ID is supplied, as with the four-argument and parameterless
        /// constructors.
        /// </summary>
        private Guid id;
        private string url;
		private string title;
		private string description;
		/// <summary>
		/// Nullable, so each of these three can be left unset (null), which stays distinct from any
		/// Guid value, even Guid.Empty.
		/// </summary>
		private Guid? lastFlaggedObject;
		private Guid? lastSubscribedObject;
		private Guid? lastAlertedObject;

		public UrlAttributes()
		{
		}

		/// <summary>
		/// Copies every value from source. Guid? values and strings carry no shared mutable state,
		/// so the copy can be changed independently. A null source throws NullReferenceException
		/// while its members are read.
		/// </summary>
		public UrlAttributes(UrlAttributes source)
			: this(source.Id, source.Url, source.Title, source.Description,
				   source.LastFlaggedObject, source.LastSubscribedObject, source.LastAlertedObject)
		{}

		/// <summary>
		/// Example: new UrlAttributes(url, a, null, null) ends with Id Guid.Empty, Title and
		/// Description null, and LastFlaggedObject a.
		/// </summary>
		public UrlAttributes(string url,
			Guid? lastFlaggedObject, Guid? lastSubscribedObject, Guid? lastAlertedObject)
            : this(Guid.Empty, url, lastFlaggedObject, lastSubscribedObject, lastAlertedObject)
		{}

        public UrlAttributes(Guid id, string url, Guid? lastFlaggedObject, Guid? lastSubscribedObject, Guid? lastAlertedObject)
            : this(id, url, null, null, lastFlaggedObject, lastSubscribedObject, lastAlertedObject)
        {
        }

		public UrlAttributes(Guid id, string url, string title, string description, 
			Guid? lastFlaggedObject, Guid? lastSubscribedObject, Guid? lastAlertedObject)
		{
			this.id = id;
			this.url = url;
			this.title = title;
			this.description = description;
			this.lastFlaggedObject = lastFlaggedObject;
			this.lastSubscribedObject = lastSubscribedObject;
			this.lastAlertedObject = lastAlertedObject;
		}

        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }
		
		public string Url
		{
			get { return url; }
			set { url = value; }
		}
		
		public string Title
		{
			get { return title; }
			set { title = value; }
		}

		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		public Guid? LastFlaggedObject
		{
			get { return lastFlaggedObject; }
			set { lastFlaggedObject = value; }
		}

		public Guid? LastSubscribedObject
		{
			get { return lastSubscribedObject; }
			set { lastSubscribedObject = value; }
		}
		
		public Guid? LastAlertedObject
		{
			get { return lastAlertedObject; }
			set { lastAlertedObject = value; }
		}
	}

    /// <summary>Represents treated items for a particular user.</summary>
    [Serializable]
    public class UserTreatedObjects
    {
        private readonly CommentedObject[] commentedObjects;
        private readonly RatedObject[] ratedObjects;
        private readonly TaggedObject[] taggedObjects;

        /// <summary>
        /// The three arrays are kept by reference and may be null; nothing is copied or checked.
        /// </summary>
        public UserTreatedObjects(CommentedObject[] commentedObjects,
            RatedObject[] ratedObjects, TaggedObject[] taggedObjects)
        {
            this.commentedObjects = commentedObjects;
            this.ratedObjects = ratedObjects;
            this.taggedObjects = taggedObjects;
        }

        public CommentedObject[] CommentedObjects
        {
            get
            {
                return commentedObjects;
            }
        }

        public RatedObject[] RatedObjects
        {
            get
            {
                return ratedObjects;
            }
        }

        public TaggedObject[] TaggedObjects
        {
            get
            {
                return taggedObjects;
            }
        }
    }
}
