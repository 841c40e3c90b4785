/*
 * Helpers for podcast files: choosing a file name not yet present in a folder, building default
 * music folder paths, and checking an item's age against a limit in days.
 */
using System;
using Zalvozo.Util;
using System.IO;

namespace Zalvozo.Entity
{
	public static class PodcastUtility
	{
		/// <summary>
		/// Keeps the name when it is free; otherwise inserts 1, 2, and so on before the last dot
		/// until a name is unused, so "show.mp3" is followed by "show1.mp3", then "show2.mp3". Each
		/// try re-lists the folder, and a missing folder throws from GetFiles.
		/// </summary>
		public static string GetUniquePodcastName(string PodcastFolderPath, string PodcastFileName)
		{
			DirectoryInfo dirEntry = new DirectoryInfo(PodcastFolderPath);

			string fileName = PodcastFileName;

			if (CheckFileExistence(fileName, dirEntry))
			{
				int index = 1;

				while (true)
				{
                    fileName = AddIndexToPadcastName(index, PodcastFileName);
					
					if (!CheckFileExistence(fileName, dirEntry))
						break;

					index++;
				}
			}
			return fileName;
		}

		private static string AddIndexToPadcastName(int nIndex, string PodcastName)
		{
			// With a dot at position 0, or no dot, the index is appended, so ".cast" becomes
			// ".cast1" and "show" becomes "show1".
			int extension = PodcastName.LastIndexOf('.');
            if (extension > 0)
            {
                PodcastName = PodcastName.Insert(extension, nIndex.ToString());
            }
            else
            {
                PodcastName += nIndex.ToString();
            }

			return PodcastName;
		}

		private static bool CheckFileExistence(string FileName, DirectoryInfo DirName)
		{
			// Only the file-name part is compared, using case-sensitive equality.
			FileName = Path.GetFileName(FileName);
			FileInfo[] files = DirName.GetFiles();

			foreach (FileInfo file in files)
			{
				if (file.Name == FileName)
					return true;
			}

			return false;
		}
		
		public static bool DefaultiTunesFolderExists()
		{
			string iTunesDir = GetDefaultiTunesFolder();
			return Directory.Exists(iTunesDir);	
		}

        public static bool DefaultMediaFolderExists()
        {
            string MediaDir = GetDefaultMediaPlayerFolder();
            return Directory.Exists(MediaDir);
        }

        public static string GetDefaultiTunesFolder()
        {
            string iTunesFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
			// Appends a fixed backslash-separated subfolder path to the user's Music folder.
			iTunesFolder += "\\iTunes\\iTunes Music";
			return iTunesFolder;
        }

        public static string GetDefaultMediaPlayerFolder()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
        }


		/// <summary>
		/// Returns true if more than maxAge days have passed since the item creation date
		/// (a maxAge of zero or less means the item never gets outdated)
		/// </summary>
		public static bool IsOutdatedPodcastItem(int maxAge, DateTime podcastItemCreationDate)
        {
            if (maxAge > 0)
            {
                TimeSpan ts = DateTime.Now.Subtract(podcastItemCreationDate);
                // TimeSpan.Days counts whole days, so with maxAge 3 an age of 3 days 23 hours is
                // not outdated; it takes 4 full days.
                return (ts.Days > maxAge);
            }
            return false;

        }



	}

}
