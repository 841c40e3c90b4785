using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity.Objects
{
	/// <summary>
	/// Base class for all generic items in the IPS applications like feed articles, contacts lists, etc.
	/// </summary>
	[XmlInclude(typeof(Community))]
	[XmlInclude(typeof(Feed))]
	public class Item : Entity
	{
		#region Attributes

		/// <summary>
		/// This attribute tells the GUI that the class is generic,
		/// that is all it's properties stored in the item/description
		/// keys/values pair in the Category. This also tells Application
		/// to call Store.SaveChildItems when saving the item in order to 
		/// store it's properties.
		/// </summary>
		[AttributeUsage(AttributeTargets.Class)]
		protected class ZalvozoGenericAttribute : System.Attribute
		{
		}

		/// <summary>
		/// Tells the GUI to display that property to the user.
		/// </summary>
		[AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
		public class ZalvozoEditable : System.Attribute
		{
		}

		[AttributeUsage(AttributeTargets.Property | AttributeTargets.Method, AllowMultiple = true)]
		public class ZalvozoStrict : System.Attribute
		{
			public ZalvozoStrict(string sRegEx)
			{
				this.sRegEx = sRegEx;
			}

			private string sRegEx;

			public string RegEx
			{
				get
				{
					return sRegEx;
				}
			}
		}

		/// <summary>
		/// Tells the GUI to display that property (if it is editable) return 
		/// the value to the GUI but saved the property value to the value
		/// found.
		/// </summary>
		[AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
		public class ZalvozoAssociated : System.Attribute
		{
			/// <summary>
			/// Initializes a new <code>ZalvozoAssociated</code> attribute with
			/// the given property name.
			/// </summary>
			/// <param name="name">Name of associated property</param>
			public ZalvozoAssociated(params string[] name)
			{
				associatedProps = name;
			}

			private string[] associatedProps;

			/// <summary>
			/// Gets the names of the associates.
			/// </summary>
			public string[] Associated
			{
				get
				{
					return associatedProps;
				}
			}
		}

		/// <summary>
		/// Allows the user to share to that property if it is editable.
		/// </summary>
		[AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
		public class ZalvozoShare : System.Attribute
		{
			/// <summary>
			/// Initializes a new <code>ZalvozoSharable</code> attribute.
			/// </summary>
			public ZalvozoShare()
			{
				isShared = false;
			}

			/// <summary>
			/// Initializes a new <code>ZalvozoSharable</code> attribute.
			/// </summary>
			/// <param name="bShare">Defines whether the field should be shared or not</param>
			public ZalvozoShare(bool bShare)
			{
				isShared = bShare;
			}

			/// <summary>
			/// Initializes a new <code>ZalvozoSharable</code> attribute with
			/// the given property name.
			/// </summary>
			/// <param name="name">Name of shared property</param>
			public ZalvozoShare(string name)
			{
				sharedProps = new string[1];
				sharedProps[0] = name;
			}

			private string[] sharedProps;
			private bool isShared;

			/// <summary>
			/// Gets the names of the shared attributes.
			/// </summary>
			public string[] Shared
			{
				get
				{
					return sharedProps;
				}
			}

			public bool IsshareabIe
			{
				get
				{
					return isShared;
				}
			}
		}

		/// <summary>
		/// Allows the plugin to access to that property if it is editable.
		/// This field appears on plugin configration page.
		/// </summary>
		[AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
		public class ZalvozoAnywhere : System.Attribute
		{
			/// <summary>
			/// Initializes a new <code>ZalvozoSharable</code> attribute.
			/// </summary>
			public ZalvozoAnywhere()
			{
			}
		}

		/// <summary>
		/// Newly added item isn't required must be verefied before post 
		/// </summary>
		[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field,
		   Inherited = false)]
		public class ZalvozoRequiredAttribute : System.Attribute
		{
			public ZalvozoRequiredAttribute()
			{
				required = true;
			}

			public ZalvozoRequiredAttribute(bool req)
			{
				required = req;
			}

			private bool required;

			public bool Required
			{
				get
				{
					return required;
				}
			}
		}


		#endregion

		#region Variables

		protected string label;
		private string url;
		protected string category;
		private DateTime lastUpdateDate = DateTime.MinValue;
		protected List<Item> childItems = new List<Item>();

		#endregion

		#region Properties

		/// <summary>
		/// Gets/Sets whether the category is editable by the
		/// user or not.
		/// </summary>
		[XmlIgnore]
		public bool Editable
		{
			get
			{
				// News items and the root are fixed; every other type counts as editable.
				return (Type != ItemType.NewsItem) && (Type != ItemType.Root);
			}
		}

		/// <summary>
		/// Gets/Sets the label of the item.
		/// </summary>
		/// <value>The label of the item.</value>
		[ZalvozoRequired]
		public virtual string Label
		{
			get
			{
				return label;
			}
			set
			{
				// Strip all tabs from the label
				label = value == null ? null : value.Replace("\t", "");
			}
		}

		/// <summary>
		/// Gets/Sets the URL of the item.
		/// </summary>
		/// <value>The url of the item.</value>
		public virtual string Url
		{
			get
			{
				return url;
			}
			set
			{
				// Longer URLs are silently truncated to MaxUrlLength instead of being rejected.
				if ((true == string.IsNullOrEmpty(value)) || (value.Length <= MaxUrlLength))
					url = value;
				else
					url = value.Substring(0, MaxUrlLength);
			}
		}	

		/// <summary>
		/// Gets/Sets the category of the item.
		/// </summary>
		/// <value>The item's category or "external".</value>
		public virtual string Category
		{
			get
			{
				return category;
			}
			set
			{
				category = value;
			}
		}

		/// <summary>
		/// Type of the category.
		/// </summary>
		/// <value><code>CategoryType</code></value>
		public virtual ItemType Type
		{
			get
			{
				// Item is used everywhere for aggregation of common functionality
				return ItemType.Item;
			}
		}

		/// <summary>
		/// Gets/Sets the date of last time the items list 
		/// of this category was updated (mixture of server time and local time).
		/// </summary>
		/// <value><code>DateTime</code> that let us know when the last items
		/// list update of the category happened.</value>
		public DateTime DateLastUpdated
		{
			get
			{
				return lastUpdateDate;
			}
			set
			{
				lastUpdateDate = value;
			}
		}

		#endregion


		#region Methods

		/// <summary>
		/// Clones an category from another category by copying all
		/// relevant attribute values.
		/// </summary>
		/// <param name="Item">The item to copy from. Current
		/// item must be of the same type (for example
		/// we can't clone CommunityCategory from FeedCategory).</param>
		public virtual void CopyTo(Item item)
		{
			item.Label = Label;
			item.Url = Url;
			item.Category = Category;
			// Only the shared fields are copied; subclasses copy their own after calling this.
			item.DateLastUpdated = DateLastUpdated;
		}

		/// <summary>
		/// Gets an array of types for methods comparison.
		/// </summary>
		internal static Type[] Empty = new Type[0];

		/// <summary>
		/// Gets an array of objects defining method invocation parameters.
		/// </summary>
		internal static object[] ClickInvokeParam = new object[] { new Item(), null };

		#endregion
	}
}
