namespace Zalvozo.Util.Inet
{
	using System.Net;

	/// <summary>
	/// Holds the proxy that every request of the application goes through
	/// </summary>
	public static class ProxyHolder
	{
		private static IWebProxy webProxy = WebRequest.DefaultWebProxy;

		/// <summary>
		/// Gets or sets the proxy; null means no proxy
		/// </summary>
		public static IWebProxy WebProxy
		{
			get { return webProxy; }
			set { webProxy = value; }
		}
	}
}
