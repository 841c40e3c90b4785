/*
 * Holds the parameters of a server-side search: the text, contexts, item types, rating filter,
 * fields and a result window. It is a plain property bag derived from MarshalByRefObject, so it is
 * passed by reference across remoting boundaries. InitializeLifetimeService returns null, which
 * gives the remoted instance an unlimited lease.
 */
using System;

namespace Zalvozo.Entity.Objects
{
	/// <summary>
	/// ServerSearchQuery class hides all functions and properties, which
	/// should be removed from the Web references.
	/// </summary>
	public class ServerSearchQuery : MarshalByRefObject
	{
		/// <summary>
		/// Read only by ShouldShowLoadingLabel, which returns true until this field is set to true.
		/// </summary>
		public bool QueryFilledOut;

		private SearchContext[] contextsField;
		private string searchStringField;
		private ItemType[] objectTypeField;
		private RatingType ratingTypeField;
		private int minRatingField;
		private SearchField[] fieldsField;
		/// <summary>
		/// The result window values are stored as given; nothing here checks their range.
		/// </summary>
		private long resultsStartingFromField;
		private long maxResultsField;

		private bool isObjView = false;

		public bool IsObjectViewEnabled
		{
			get { return this.isObjView; }
			set { this.isObjView = value; } 
		}

		/// <summary>
		/// GetObjectViewValue and GetSearchString only mirror the matching properties.
		/// </summary>
		public bool GetObjectViewValue()
		{
			return this.IsObjectViewEnabled;
		}

		public string SearchString 
		{
			get 
			{
				return this.searchStringField;
			}
			set 
			{
				this.searchStringField = value;
			}
		}
		
		public SearchContext[] SearchContext 
		{
			get 
			{
                return this.contextsField;
			}
			set 
			{
                this.contextsField = value;
			}
		}

		public string GetSearchString()
		{
			return this.SearchString;
		}

		public bool ShouldShowLoadingLabel()
		{
			return !this.QueryFilledOut;
		}

		public ItemType[] ObjectType 
		{
			get 
			{
				return this.objectTypeField;
			}
			set 
			{
				this.objectTypeField = value;
			}
		}
		
		public RatingType RatingType 
		{
			get 
			{
				return this.ratingTypeField;
			}
			set 
			{
				this.ratingTypeField = value;
			}
		}
		
		public int MinRating 
		{
			get 
			{
				return this.minRatingField;
			}
			set 
			{
				this.minRatingField = value;
			}
		}
		
		public SearchField[] Fields 
		{
			get 
			{
				return this.fieldsField;
			}
			set 
			{
				this.fieldsField = value;
			}
		}
		
		public long ResultsStartingFrom 
		{
			get 
			{
				return this.resultsStartingFromField;
			}
			set 
			{
				this.resultsStartingFromField = value;
			}
		}
		
		public long MaxResults 
		{
			get 
			{
				return this.maxResultsField;
			}
			set 
			{
				this.maxResultsField = value;
			}
		}

		public override object InitializeLifetimeService()
		{
			return null;
		}
	}
}
