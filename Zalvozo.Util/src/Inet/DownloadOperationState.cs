namespace Zalvozo.Util.Inet
{
	/// <summary>
	/// State of the download operation
	/// </summary>
	public enum DownloadOperationState
	{
		/// <summary>
		/// Download was aborted.
		/// </summary>
		Aborted = 0,

		/// <summary>
		/// Download is in progress.
		/// </summary>
		Downloading = 1,

		/// <summary>
		/// Download is finished.
		/// </summary>
		Downloaded = 2,

		/// <summary>
		/// An error occured while downloading.
		/// </summary>
		ErrorOccured = 3,

		/// <summary>
		/// Download is being initialized.
		/// </summary>
		Initializating = 4,

		/// <summary>
		/// Download is not started.
		/// </summary>
		Unstarted = 5
	}
}
