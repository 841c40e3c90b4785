/*
 * Keeps the list of user profiles through SynchronizedProfilesStorage: every public method opens
 * the storage in a using block and loads the ProfileList with Load(true), and methods that change
 * it call Save before the storage is disposed. Name lookups ignore case, except the exact
 * comparisons in GetDefaultProfile and in DeleteProfile's default check. The private lookups
 * recreate the found profile's folder as a side effect. CreateProfile picks a unique folder under
 * BasePath, saves the entry and creates the folder, then may seed it with the anonymous profile's
 * Settings.xml or an import command.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace Zalvozo.Entity.Profiles
{
	public static class ProfileManager
	{
		#region Constants

		private const string SettingsFile = "Settings.xml";
		private const string ImportFile = "MyStuff.xml";

		#endregion

		#region Public Methods

		/// <summary>
		/// Returns the loaded list itself; nothing here calls Save, so edits made to it later are
		/// not stored.
		/// </summary>
		public static IList<Profile> GetProfiles()
		{
			using (SynchronizedProfilesStorage storage = new SynchronizedProfilesStorage())
			{
				return storage.Load(true).ProfileCollection;
			}
		}

		public static Profile GetDefaultProfile()
		{
			using (SynchronizedProfilesStorage storage = new SynchronizedProfilesStorage())
			{
				ProfileList profiles = storage.Load(true);
				// An empty store gives null. Otherwise an exact-case match on DefaultProfile wins,
				// then the first anonymous profile, then the first entry. Example: with Default
				// "Bob", a profile "bob" and an anonymous "Guest", the result is "Guest", because
				// == is case-sensitive.
				if (profiles.Count == 0)
					return null;

				string defaultProfileUser = profiles.DefaultProfile;
				foreach (Profile p in profiles)
				{
					if (p.Username == defaultProfileUser)
					{
						CreateFolder(p.ProfilePath);
						return p;
					}
				}

				Profile anonymousProfile = GetAnonymousProfileInternal(profiles);
				return (anonymousProfile != null) ? anonymousProfile : profiles[0];
			}
		}

		public static void SetDefaultProfile(string username)
		{
			using (SynchronizedProfilesStorage storage = new SynchronizedProfilesStorage())
			{
				ProfileList profiles = storage.Load(true);
				for (int i = 0; i < profiles.Count; i++)
				{
					// The match ignores case, and the stored default takes the profile's own
					// spelling, which GetDefaultProfile compares case-sensitively.
					if (String.Compare(profiles[i].Username, username, true) == 0)
					{
						profiles.DefaultProfile = profiles[i].Username;
						storage.Save(profiles);
						return;
					}
				}
			}

			throw new ArgumentException(String.Format("Profile for user '{0}' doesn't exist", username));
		}

		public static Profile GetAnonymousProfile()
		{
			using (SynchronizedProfilesStorage storage = new SynchronizedProfilesStorage())
			{
				ProfileList profiles = storage.Load(true);
				return GetAnonymousProfileInternal(profiles);
			}
		}

		public static string GetProfilePath(string userName)
		{
			using (SynchronizedProfilesStorage storage = new SynchronizedProfilesStorage())
			{
				ProfileList profiles = storage.Load(true);
				return GetProfilePathInternal(profiles, userName);
			}
		}

		public static string CreateProfile(string profileName, bool isAnonymous, bool setDefault)
		{
			string newProfilePath;

			using (SynchronizedProfilesStorage storage = new SynchronizedProfilesStorage())
			{
				ProfileList profiles = storage.Load(true);
				// The duplicate check ignores case, so "Bob" is refused when "bob" exists. Before
				// the throw, the lookup also recreates that existing profile's folder.
				if (!String.IsNullOrEmpty(GetProfilePathInternal(profiles, profileName)))
				{
					throw new ArgumentException("The specified profile alreadt exists.");
				}

                // replace characters that are not allowed in file paths
                string normalizedProfileName = Regex.Replace(profileName, "[\\x01-\\x20/?:\\\\//*\"<>|.]", "_");

				// create folder path
				newProfilePath = GenerateProfileFolderName(normalizedProfileName);

				// create profile
				Profile profile = new Profile(profileName, newProfilePath);
				// The entry keeps the name as given and only the folder uses the normalized form.
				// For example, "J. Doe" gets a folder J__Doe under BasePath, or J__Doe0, J__Doe1
				// and so on if that name is taken.
				profile.IsAnonymous = isAnonymous;
				profiles.Add(profile);
				if (setDefault)
				{
					profiles.DefaultProfile = profileName;
				}

				// The list is saved first, and CreateFolder swallows any error, so the profile is
				// stored whether or not its folder could be made.
				storage.Save(profiles);
				CreateFolder(newProfilePath);

				Profile anonymousProfile = GetAnonymousProfileInternal(profiles);
				// A non-anonymous profile copies Settings.xml from an existing anonymous profile.
				// A new anonymous profile, or any profile when none is anonymous, gets an import
				// command pointing at BasePath\MyStuff.xml instead.
				if (!isAnonymous && anonymousProfile != null)
				{
					// copy SEI settings (including selected objects) to the new profile
					string settingsFilename = Path.Combine(anonymousProfile.ProfilePath, SettingsFile);
					if (File.Exists(settingsFilename))
					{
						try
						{
							// Copy does not overwrite. An IOException leaves the profile without
							// settings, while other exceptions propagate after the entry has
							// already been saved.
							File.Copy(settingsFilename, Path.Combine(newProfilePath, SettingsFile));
						}
						catch (IOException)
						{
						}
					}
				}
				else
				{
					string importFilename = Path.Combine(BasePath, ImportFile);
					if (File.Exists(importFilename))
					{
						try
						{
							string commandFilename = Path.Combine(Path.Combine(newProfilePath, @"Toolbar\Activity"), "command.xml");
							CommandHelper.StoreCommand(commandFilename, importFilename);
						}
						catch (IOException)
						{
						}
					}
				}
			}

			return newProfilePath;
		}

		public static void DeleteProfile(string profileName)
		{
			using (SynchronizedProfilesStorage storage = new SynchronizedProfilesStorage())
			{
				ProfileList profiles = storage.Load(true);

				Profile profileToDelete = null;
				foreach (Profile p in profiles)
				{
					if (String.Compare(p.Username, profileName, true) == 0)
					{
						profileToDelete = p;
						break;
					}
				}

				if (profileToDelete != null)
				{
					profiles.Remove(profileToDelete);
					// This check is case-sensitive against the name passed in, unlike the search
					// above. The first remaining profile becomes default only if none is
					// anonymous. Otherwise, including when the list is now empty, Default becomes
					// null and GetDefaultProfile falls back to the anonymous profile if one
					// exists.
					if (profiles.DefaultProfile == profileName)
					{
						// setting up a new default profile
						Profile anonymousProfile = GetAnonymousProfileInternal(profiles);
						if (anonymousProfile == null && profiles.Count > 0)
						{
							anonymousProfile = profiles[0];
							profiles.DefaultProfile = anonymousProfile.Username;
						}
						else
						{
							profiles.DefaultProfile = null;
						}
					}
				}

				// Saves even when no profile matched, rewriting the list unchanged.
				storage.Save(profiles);
			}
		}

		#endregion

		#region Public Properties

		public static string BasePath
		{
			get { return SynchronizedProfilesStorage.DefaultStoragePath; }
		}

		#endregion

		#region Private Methods

		private static Profile GetAnonymousProfileInternal(ProfileList profiles)
		{
			for (int i = 0; i < profiles.Count; i++)
			{
				if (profiles[i].IsAnonymous)
				{
					CreateFolder(profiles[i].ProfilePath);
					return profiles[i];
				}
			}

			return null;
		}

		private static string GetProfilePathInternal(ProfileList profiles, string userName)
		{
			for (int i = 0; i < profiles.Count; i++)
			{
				if (String.Compare(profiles[i].Username, userName, true) == 0)
				{
					CreateFolder(profiles[i].ProfilePath);
					return profiles[i].ProfilePath;
				}
			}

			return null;
		}

		/// <summary>
		/// Creates folders on disk
		/// </summary>
		/// <param name="path">path to the folder</param>
		private static void CreateFolder(string path)
		{
			if (!Directory.Exists(path))
			{
				try
				{
					Directory.CreateDirectory(path);
				}
					// we don't want Directory.CreateDirectory() to fail under any circumstances
				catch (Exception) { }
			}
		}

		private static string GenerateProfileFolderName(string profileName)
		{
			string uniqueFolderName = profileName;
            // When IndexOfAny reports an invalid path character at a position above zero, a new
            // GUID string replaces the whole folder name.
            if (profileName.IndexOfAny(Path.GetInvalidPathChars()) > 0)
            {
                uniqueFolderName = Guid.NewGuid().ToString();
            }

        	string profilePath = Path.Combine(BasePath, uniqueFolderName);

			if (Directory.Exists(profilePath))
			{
				// if a folder with such name already exists, append a number to the folder name
				
				//start assembling a new folder name
				int counter = 0;
				string uniqueFolderPath;
				while (true)
				{
					// The counter is appended straight onto the path. With BasePath\Bob taken, the
					// loop tries Bob0, then Bob1, and keeps the first one that does not exist.
					uniqueFolderPath = profilePath + counter;
					if (!Directory.Exists(uniqueFolderPath))
					{
						// unique folder path found, break the loop
						profilePath = uniqueFolderPath;
						break;
					}

				    counter ++;
				}
			}

			return profilePath;
		}

		#endregion
	}
}
