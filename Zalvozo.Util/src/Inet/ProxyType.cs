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
		UseIntegratedPc = 0,

		/// <summary>
		/// Without any proxy.
		/// </summary>
		UseNoProxyServer = 1,

		/// <summary>
		/// Using custom proxy info.
		/// </summary>
		UseProxyServer = 2
	}
}
