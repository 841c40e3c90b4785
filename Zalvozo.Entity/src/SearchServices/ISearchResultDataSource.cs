using System.Collections.Generic;

using Zalvozo.Entity;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity.SearchServices
{
	/// <summary>
	/// Implemented by a class to provide enumerable access to search results.
	/// </summary>
	public interface ISearchResultDataSource
	{
		/// <summary>
		/// Extracts ObjectInformation items to SearchResultItmes
		/// </summary>
		/// <param name="objectInfos">List of ObjectInformation to extract from</param>
		/// <param name="startingIndex">The 0-based offset of where the extraction starts</param>
		/// <param name="maxResults">The max number of results to extract</param>
		/// <returns></returns>
		IList<SearchResultItem> GetItems(IList<ObjectInformation> objectInfos, int startingIndex, int maxResults);
	}
}
