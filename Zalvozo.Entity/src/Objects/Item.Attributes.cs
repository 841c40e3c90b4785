using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity.Objects
{
	/// <summary>
	/// Base class for all generic items in the IPS applications like feed articles, contacts lists, etc.
	/// </summary>
	public partial class Item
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
		protected string category;
		private DateTime lastUpdateDate = DateTime.MinValue;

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
				return (Type != ItemType.RssItem) && (Type != ItemType.Community);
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
		/// Gets an array of types for methods comparison.
		/// </summary>
		internal static Type[] Empty = new Type[0];

		#endregion
	}
}
