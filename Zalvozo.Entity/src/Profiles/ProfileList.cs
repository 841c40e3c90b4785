/*
 * Serializes as a Profiles root whose Default attribute names the default profile by user name and
 * whose Profile elements hold the entries. The wrapper offers Add, Remove, an indexer and
 * GetEnumerator, which lets foreach walk it directly.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Zalvozo.Entity.Profiles
{
	[XmlRoot("Profiles")]
	public class ProfileList
	{
		#region Fields

		private List<Profile> profileList = new List<Profile>();

		private string defaultProfile;

		#endregion

		#region Properties

		[XmlAttribute("Default")]
		public string DefaultProfile
		{
			get { return defaultProfile; }
			set { defaultProfile = value; }
		}

		public int Count
		{
			get { return ProfileCollection.Count; }
		}

		/// <summary>
		/// Get-only, but the list exists from construction, so XmlSerializer fills it by adding
		/// elements.
		/// </summary>
		[XmlElement("Profile")]
		public List<Profile> ProfileCollection
		{
			get { return profileList; }
		}

		#endregion

		#region Indexers

		public Profile this[int index]
		{
			get { return ProfileCollection[index]; }
			set { ProfileCollection[index] = value; }
		}

		#endregion

		#region Methods

		public void Add(Profile newProfile)
		{
			ProfileCollection.Add(newProfile);
		}

		public bool Remove(Profile profile)
		{
			return ProfileCollection.Remove(profile);
		}

		public IEnumerator<Profile> GetEnumerator()
		{
			return ProfileCollection.GetEnumerator();
		}

		#endregion
	}
}
