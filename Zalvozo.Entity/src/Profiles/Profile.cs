/*
 * Holds one profile's user name, folder path and anonymous flag, mapped for XmlSerializer as
 * Username and Path child elements plus an IsAnonymous attribute.
 */
using System.Xml.Serialization;

namespace Zalvozo.Entity.Profiles
{
	public class Profile
	{
		#region Fields

		private string username;
		private string profilePath;
		private bool isAnonymous;

		#endregion

		#region Constructors

		/// <summary>
		/// XmlSerializer needs this public parameterless constructor to rebuild profiles from the
		/// stored list.
		/// </summary>
		public Profile()
		{
		}

		public Profile(string username, string profilePath)
		{
			this.username = username;
			this.profilePath = profilePath;
		}

		#endregion

		#region Properties

		[XmlElement("Username")]
		public string Username
		{
			get { return username; }
			set { username = value; }
		}

		[XmlElement("Path")]
		public string ProfilePath
		{
			get { return profilePath; }
			set { profilePath = value; }
		}

		[XmlAttribute("IsAnonymous")]
		public bool IsAnonymous
		{
			get { return isAnonymous; }
			set { isAnonymous = value; }
		}

		#endregion
	}
}
