/*
 * Holds window layout settings: the main window's bounds and maximized state, splitter positions,
 * the last community name, an alert subscription value, and the positions and sizes of the
 * comments and tags windows. It derives from MarshalByRefObject and overrides
 * InitializeLifetimeService so that remote references do not expire.
 */
using System;
using System.Drawing;

namespace Zalvozo.Entity
{
	/// <summary>
	/// Structure for the toolbar
	/// </summary>
	public class ToolbarConfiguration
		: MarshalByRefObject
	{
		#region Members

		/// <summary>
		/// Bounds of the main window; defaults to an empty rectangle until it is set.
		/// </summary>
		private Rectangle window_position;
		private bool maximized;
		private int mainsplit;
		private int rightsplit;
		private string lastcommunity;
		/// <summary>
		/// Exposed as AlertStaySubscribed; the int is stored and returned without checks.
		/// </summary>
		private int staysubscribledResult;

		#endregion

		#region Properties
		public Rectangle WindowPosition
		{
			get
			{
				return (window_position);
			}
			set
			{
				window_position = value;
			}
		}

		public bool Maximized
		{
			get
			{
				return (maximized);
			}
			set
			{
				maximized = value;
			}
		}

		public int MainSplitPosition
		{
			get
			{
				return (mainsplit);
			}
			set
			{
				mainsplit = value;
			}
		}

		public int RightSplitPosition
		{
			get
			{
				return (rightsplit);
			}
			set
			{
				rightsplit = value;
			}
		}

		public string LastCommunity
		{
			get
			{
				return (lastcommunity);
			}
			set
			{
				lastcommunity = value;
			}
		}

		public int AlertStaySubscribed
		{
			get
			{
				return (staysubscribledResult);
			}
			set
			{
				staysubscribledResult = value;
			}
		}
		#endregion
		
        /// <summary>
        /// Defaults for the comments window, left 100, top 100, 250 wide and 300 high, kept until a
        /// setter replaces them.
        /// </summary>
        private int _CommentsLeft = 100;
        private int _CommentsTop = 100;
        private int _CommentsWidth = 250;
        private int _CommentsHeight = 300;

        public int CommentsLeft
        {
            get { return _CommentsLeft; }
            set { _CommentsLeft = value; }
        }

        public int CommentsTop
        {
            get { return _CommentsTop; }
            set { _CommentsTop = value; }
        }

        public int CommentsWidth
        {
            get { return _CommentsWidth; }
            set { _CommentsWidth = value; }
        }

        public int CommentsHeight
        {
            get { return _CommentsHeight; }
            set { _CommentsHeight = value; }
        }

        /// <summary>
        /// Defaults for the tags window: left 200, top 200, 300 wide and 200 high.
        /// </summary>
        private int _TagsLeft = 200;
        private int _TagsTop = 200;
        private int _TagsWidth = 300;
        private int _TagsHeight = 200;

        public int TagsLeft
        {
            get { return _TagsLeft; }
            set { _TagsLeft = value; }
        }

        public int TagsTop
        {
            get { return _TagsTop; }
            set { _TagsTop = value; }
        }

        public int TagsWidth
        {
            get { return _TagsWidth; }
            set { _TagsWidth = value; }
        }

        public int TagsHeight
        {
            get { return _TagsHeight; }
            set { _TagsHeight = value; }
        }

        /// <summary>
        /// Returning null gives the remoting lease an infinite lifetime, so a remote reference
        /// never expires through lease timeout while the AppDomain runs.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            // This causes the object stay in this AppDomain forever
            return null;
        }

    }
}
