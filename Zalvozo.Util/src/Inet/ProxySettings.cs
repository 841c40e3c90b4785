namespace Zalvozo.Util.Inet
{
	/// <summary>
	/// Proxy settings
	/// </summary>
	public class ProxySettings
	{
		private ProxyType proxyType;
		private string address;
		private int port;
		private string username;
		private string password;
		private string domain;

		/// <summary>
		/// Gets or sets the proxy type
		/// </summary>
		public ProxyType ProxyType
		{
			get { return proxyType; }
			set { proxyType = value; }
		}

		/// <summary>
		/// Gets or sets the proxy address
		/// </summary>
		public string Address
		{
			get { return address; }
			set { address = value; }
		}

		/// <summary>
		/// Gets or sets the proxy port
		/// </summary>
		public int Port
		{
			get { return port; }
			set { port = value; }
		}

		/// <summary>
		/// Gets or sets the user name
		/// </summary>
		public string Username
		{
			get { return username; }
			set { username = value; }
		}

		/// <summary>
		/// Gets or sets the password
		/// </summary>
		public string Password
		{
			get { return password; }
			set { password = value; }
		}

		/// <summary>
		/// Gets or sets the user's domain
		/// </summary>
		public string Domain
		{
			get { return domain; }
			set { domain = value; }
		}
	}
}
