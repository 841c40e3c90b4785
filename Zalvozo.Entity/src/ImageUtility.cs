using System;
using System.Collections.Generic;
using System.IO;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity
{
	/// <summary>
	/// Util class for images.
	/// </summary>
	public static class ImageUtility
	{
		/// <summary>
		/// Called after the empty file is created in the {Configuration.CacheFolder}\Images folder.
		/// Can be used to restore the real image into that file.
		/// </summary>
		public static event TaskCreateHandler CreateEventTask;

		/// <summary>
		/// Gets the tumbnail filename.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns>The label of the thumbnail image or null if Alert has no thumbnail image</returns>
		public static string GetAlertThumbnailFilename(AlertCategory item)
		{
			// Any failure, including a missing alert images folder, is swallowed and reported as
			// no thumbnail.
			try
			{
				// Matches any extension, so the first file named after the id is returned whatever
				// its image type; the thumbnail is stored as {Id}.{original extension}.
				string[] list = Directory.GetFiles(AlertImagesPath(), item.Id.ToString() + ".*");
				if (list.GetLength(0) > 0)
					return list[0];
			}
			catch
			{
			}
			return null;
		}

		/// <summary>
		/// Gets the image path for an item.
		/// </summary>
		/// <param name="item">The item.</param>
		/// <returns>The label of the image or null if the image does not exists</returns>
		public static string GetThumbnailFilename(Item item)
		{
			// Only clickable items have thumbnails; everything else gets null without touching the
			// disk.
			if (!(item is IClickable))
				return null;
			// No try/catch here, unlike the other lookups, so a missing Thumbnails folder throws
			// to the caller.
			string[] list = Directory.GetFiles(ThumbnailPath(),
				item.Id.ToString() + ".*");
			if (list.GetLength(0) > 0)
				return list[0];
			return null;
		}

		public static string GetImageFilename(Item item)
		{
			try
			{
				// The first match on {Id}.* is taken, so stale files with another extension for
				// the same id can shadow the new one.
				string[] list = Directory.GetFiles(ImagesPath(),
					item.Id.ToString() + ".*");
				if (list.GetLength(0) > 0)
					return list[0];
			}
			catch
			{
			}
			return null;
		}

		public static void CopyImage(Item item, Guid to)
		{
			string filename = GetImageFilename(item);
			// The copy is named after the target id with the source extension; File.Copy throws if
			// that file already exists.
			if (!String.IsNullOrEmpty(filename) && File.Exists(filename))
				File.Copy(filename, ImagesPath() + to.ToString() +
					Path.GetExtension(filename));
		}

		public static void CreateImagesForItem(Item item)
		{
			CreateImagesForItem(item, false);
		}

		public static void CreateImagesForItem(Item item, bool forceUpdate)
		{
			switch (item.Type)
			{
				case ItemType.Community:
					AddImage(item, ((Community)item).Image, forceUpdate);
					break;
				case ItemType.Bookmark:
					string sUrl = ((Bookmark)item).Url;
					// Bookmarks have no image of their own, so the icon is taken from favicon.ico
					// at the host root; an unparsable URL yields null and no image.
					sUrl = GenerateIconUri(sUrl);
					if (String.IsNullOrEmpty(sUrl))
						return;
					AddImage(item, sUrl, forceUpdate);
					break;
				case ItemType.RssFeed:
				case ItemType.PodcastFeed:
					AddImage(item, ((RssFeed)item).Image, forceUpdate);
					break;
				case ItemType.AlertCategory:
					AddImage(item, ((AlertCategory)item).Image, forceUpdate);
					// Alert categories get both the regular image and a separate thumbnail in the
					// alert images folder.
					AddAlertThumbnail(item as AlertCategory);
					break;
			}
		}

		public static void DeleteImagesForItem(Item item)
		{
			switch (item.Type)
			{
				case ItemType.Community:
				case ItemType.Bookmark:
				case ItemType.PodcastFeed:
				case ItemType.RssFeed:
					DeleteImage(item);
					break;
				case ItemType.AlertCategory:
					DeleteImage(item);
					DeleteAlertThumbnail(item as AlertCategory);
					break;
			}
		}

		private static void DeleteImage(Item item)
		{
			string image = GetImageFilename(item);
			if (image != null)
			{
				try
				{
					// The file name is looked up a second time; the catch hides files that are
					// locked or already gone.
					File.Delete(GetImageFilename(item));
				}
				catch
				{
				}
			}
		}

		private static void DeleteAlertThumbnail(AlertCategory item)
		{
			string image = GetAlertThumbnailFilename(item);
			if (image != null)
			{
				try
				{
					File.Delete(image);
				}
				catch
				{
				}
			}
		}

		private static string AddImage(Item item, string url, bool forceUpdate)
		{
			// The key is the name of the item + extension of the image
			string name = GetPageName(url);
			name = item.Id + Path.GetExtension(name);

			// Set the full path to the image
			name = ImagesPath() + name;

			// If the file exists don't do anything
			if ( File.Exists(name) && !forceUpdate)
				return name;

			// If the image folder does not exist - create it
			if (!Directory.Exists(ImagesPath()))
			{
				try
				{
					Directory.CreateDirectory(ImagesPath());
				}
				catch
				{
				}
			}

			// Fork the lifetime of the task.
			if (CreateEventTask != null)
				CreateEventTask(item, url, name);

			// The path is returned even when the folder could not be created or no handler is
			// attached, so the file may not exist.
			return name;
		}

		private static string AddAlertThumbnail(AlertCategory alertCategory)
		{
			string name = GetPageName(alertCategory.Thumbnail);
			name = alertCategory.Id + Path.GetExtension(name);
			name = AlertImagesPath() + name;


			// If the image folder does not exist - create it
			if (!Directory.Exists(AlertImagesPath()))
			{
				try
				{
					Directory.CreateDirectory(AlertImagesPath());
				}
				catch
				{
				}
			}

			// Fork the lifetime of the task.
			if (CreateEventTask != null)
				CreateEventTask(alertCategory, alertCategory.Thumbnail, name);

			return name;
		}

		static string ImagesPath()
		{
			// CacheFolder is used as a prefix with no separator added, so it must already end with
			// a backslash.
			return Configuration.CacheFolder + Configuration.ImagesFolderName + "\\";
		}

		static string AlertImagesPath()
		{
			return Configuration.CacheFolder + Configuration.AlertImagesFolderName + "\\";
		}

		static string ThumbnailPath()
		{
			return Configuration.CacheFolder + "Thumbnails\\";
		}
		/// <summary>
		/// Gets the request adress file name.
		/// </summary>
		/// <param name="requestPath"></param>
		/// <returns></returns>
		static string GetPageName(string requestPath)
		{
			if (requestPath == null)
				return null;

			if (requestPath.IndexOf('?') != -1)
				requestPath = requestPath.Substring(0, requestPath.IndexOf('?'));

			return requestPath.Remove(0, requestPath.LastIndexOf("/") + 1);
		}

		/// <summary> 
		/// Generate icon Uri based on favicon.ico file on the server root directory
		/// </summary>
		/// <param name="strUrl">Actual or absolute Uri to the file</param> 
		/// <returns>Url of favicon.ico or null</returns> 
		static string GenerateIconUri(string strUrl)
		{
			try
			{
				Uri oFavUri = new Uri(strUrl);
				// По умолчанию URL для фавикона = http://{имя-хоста}/favicon.ico 
				return oFavUri.Scheme + "://" + oFavUri.Authority + "/favicon.ico";
			}
			catch (Exception ex)
			{
				return null;
			}
		}
	}
}
