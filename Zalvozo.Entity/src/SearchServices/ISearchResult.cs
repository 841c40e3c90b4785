using System.Collections;
using System.Collections.Generic;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity.SearchServices
{
	/// <summary>
	///     Implemented by a class to provide container like access to search results.
	///		Used by the client to display search results.
	/// </summary>
	public interface ISearchResult : IEnumerable<SearchResultItem>
	{
		/// <summary>
		/// The enumerable sublist of all Object Information that matches the defined offset/segment
		/// </summary>
		IList<ObjectInformation> ResultData { get;}

		/// <summary>
		///     Number of elements in the result set.
		/// </summary>
		int Count { get; }

		/// <summary>
		/// Get or sets the page size.
		/// </summary>
		int PageSize { get; set; }

		/// <summary>
		/// Total number of pages available.
		/// </summary>
		int PageSpan{ get;}

		/// <summary>
		/// Gets the offset of the queyr
		/// </summary>
		int ResultOffset { get;}

		/// <summary>
		/// Gets the max results of a query
		/// </summary>
		int MaxResults { get;}

		/// <summary>
		/// Gets the actual number of information objects in the result set. Used to calculate segments to display on the client
		/// </summary>
		int ActualCount { get;}

		/// <summary>
		/// Gets a list of all ObjectInformation instances in the search result set.
		/// </summary>
		IList<ObjectInformation> ActualResultData { get;}

		/// <summary>
		/// Gets a specific page of data
		/// </summary>
		/// <param name="pageIndex">The zero-based index of the page to get. "Real" index = pageIndex * PageSize</param>
		/// <returns>List of SearchResultItems stored in the resulting page</returns>
		/// <exception cref="System.ArgumentOutOfRangeException">When pageIndex is outside the range of possible pages</exception>
		/// <see cref="PageSpan"/>
		/// <see cref="ResultData"/>
		IList<SearchResultItem> GetPage(int pageIndex);
	}
}
