namespace Zalvozo.Util.Inet
{
	/// <summary>
	/// Compression method
	/// </summary>
	public enum CompressMethod
	{
		/// <summary>
		/// No compression.
		/// </summary>
		None = 0,

		/// <summary>
		/// GZip compression.
		/// </summary>
		GZip = 1,

		/// <summary>
		/// Deflate compression.
		/// </summary>
		Deflate = 2
	}
}
