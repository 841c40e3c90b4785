namespace Zalvozo.Util.Inet
{
	/// <summary>
	/// UseProxy type
	/// </summary>
	public enum ProxyType
	{
		/// <summary>
		/// Using proxy info from registry.
		/// </summary>
		AutoDetectProxy = 0,

		/// <summary>
		/// Without any proxy.
		/// </summary>
		NoProxy = 1,

		/// <summary>
		/// Using custom proxy info.
		/// </summary>
		CustomProxy = 2
	}
}
