using System;

namespace Zalvozo.Entity.SearchServices
{
	/// <summary>
	///     Performs Search Queires
	/// </summary>
	public interface ISearchEngine
	{
		/// <summary>
		///     Name of the Search Service
		/// </summary>
		string ProviderName { get; }

		/// <summary>
		/// </summary>
		/// <param name="query">Parsed query to execute</param>
		/// <returns>Results of the query</returns>
		ISearchResult Search(SearchQuery query);

		/// <summary>
		///     Event indicating the progress on the operation.
		///     If the service does not support progress, it will always return 0.
		/// </summary>
		event EventHandler ProgressChanged;

		/// <summary>
		///     Indicates if the provider supports the ProgressChangedEvent
		/// </summary>
		bool SupportsProgressChangedEvent { get; }
	}
}
