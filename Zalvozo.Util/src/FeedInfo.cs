namespace Zalvozo.Util
{
	/// <summary>
	/// Holds the information of a detected feed.
	/// </summary>
	public class FeedInfo
	{
		private string __url = null;
		private string __title = null;
		private string __description = null;
		/// <summary>
		/// False unless the three-argument constructor or the setter says otherwise.
		/// </summary>
		private bool __isPodcast = false;
        private string link = null;
        private bool __predicted = false;

		/// <summary>
		/// Only the URL is required; title, description and link stay null until set.
		/// </summary>
		public FeedInfo(string url)
		{
			__url = url;
		}

		public FeedInfo(string url, string title)
		{
			__url = url;
			__title = title;
		}
		
		public FeedInfo(string url, string title, bool isPodcast)
		{
			__url = url;
			__title = title;
			__isPodcast = isPodcast;
		}

		/// <summary>
		/// Feed URL property
		/// </summary>
		public string Url
		{
			get { return __url; }
			set { __url = value; }
		}

		/// <summary>
		/// Feed title property
		/// </summary>
		public string Name
		{
			// Name reads and writes the field that the constructors fill from their title
			// argument.
			get { return __title; }
			set { __title = value; }
		}

		/// <summary>
		/// Feed description property
		/// </summary> 
		public string Description
		{
			get { return __description; }
			set { __description = value; }
		}

		public bool IsPodcast
		{
			get { return __isPodcast; }
			set { __isPodcast = value; }
		}

        public bool Predicted
        {
            get { return __predicted; }
            set { __predicted = value; }
        }

        public string Link
        {
            get { return link; }
            set { link = value; }
        }

	}//class FeedInfo ends
}//namespace ends
