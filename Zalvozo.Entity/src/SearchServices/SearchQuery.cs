/*
 * Holds a search request: the query text, which fields and object kinds to search, paging by
 * offset and maximum count, and a rating filter. The setters reject None flags and negative
 * numbers with exceptions, and the constructor rejects a null or empty query.
 */
using System;

namespace Zalvozo.Entity.SearchServices
{
    public class SearchQuery
    {
        private string queryString;
        private SearchFields searchFields;
        private int resultOffset;
        /// <summary>
        /// Starts at the value All holds when the instance is created, which is int.MaxValue unless
        /// All has been reassigned.
        /// </summary>
        private int maxResults = All;
        private SearchObjects searchObjects = SearchObjects.Default;
		private readonly RatingsSearchFilter ratingsSearchFilter = new RatingsSearchFilter();

        public SearchQuery(string queryString)
            : this(queryString, SearchFields.Default)
        {
        }

        public SearchQuery(string queryString, SearchFields searchFields)
        {
            // An empty string also throws ArgumentNullException. The QueryString setter itself has
            // no check, so this is the only place a non-empty query is enforced.
            if (String.IsNullOrEmpty(queryString))
            {
                throw new ArgumentNullException("queryString");
            }

            QueryString = queryString;
            // Assigned through the property so that SearchFields.None is rejected here too.
            SearchFields = searchFields;
        }

		public RatingsSearchFilter RatingsFilter
		{
			// The filter is created with the query and the reference never changes; callers set
			// its values on this instance.
			get { return ratingsSearchFilter; }
		}

        public SearchObjects SearchObjects
        {
            get
            {
                return searchObjects;
            }
            set
            {
                if (value == SearchObjects.None)
                {
                    throw new ArgumentException("Unsupported search objects.", "value");
                }
                searchObjects = value;
            }
        }

        public static int All = int.MaxValue;

        public string QueryString
        {
            get
            {
                return queryString;
            }
            set
            {
                queryString = value;
            }
        }

        public SearchFields SearchFields
        {
            get
            {
                return searchFields;
            }
            set
            {
                if (value == SearchFields.None)
                {
                    throw new ArgumentException("Unsupported search fields.", "value");
                }
                searchFields = value;
            }
        }

        public int ResultOffset
        {
            get
            {
                return resultOffset;
            }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                resultOffset = value;
            }
        }

        public int MaxResults
        {
            get
            {
                return maxResults;
            }
            // Zero is accepted; only negative values throw.
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                maxResults = value;
            }
        }

        public override string ToString()
        {
            // Example: a query of "cats" prints as Query = [cats].
            return string.Format("Query = [{0}]", QueryString);
        }
    }
}
