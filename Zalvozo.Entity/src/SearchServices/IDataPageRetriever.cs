using System.Collections.Generic;

namespace Zalvozo.Entity.SearchServices
{
	/// <summary>
	/// Provides paged access to Search Results
	/// </summary>
	public interface IDataPageRetriever
	{
		/// <summary>
		/// Total rows
		/// </summary>
		int RowCount { get;}

		/// <summary>
		/// Supplies a list of objects for the current page within the range
		/// </summary>
		/// <param name="lowerPageBoundary"></param>
		/// <param name="rowsPerPage"></param>
		/// <returns>A list of Search Result objects for the current page within the range</returns>
		IList<SearchResultItem> SupplyPageOfData(int lowerPageBoundary, int rowsPerPage);
	}
}
