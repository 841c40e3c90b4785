using System;

namespace Zalvozo.Entity
{
	/// <summary>
	/// Represents a template file.
	/// </summary>
	public class TemplatesInfo
	{
		private bool isdefault;
		private string displayName;
		private string objectType;
		private string fileName;

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        /// <param name="DisplayName">Display name of the template.</param>
        /// <param name="isDefault">Returns <c>true</c> if it is the default.</param>
        /// <param name="ObjectType">Type of the Server object that is associated with the template.</param>
        /// <param name="filename">The filename of the file.</param>
		public TemplatesInfo(string DisplayName, bool isDefault, string ObjectType, string filename)
		{
			isdefault = isDefault;
			displayName = DisplayName;
			objectType = ObjectType;
			fileName = filename;
		}

        /// <summary>
        /// Returns <c>true</c> if it is the default.
        /// </summary>
		public bool IsDefault
		{
			get { return isdefault; }
		}

        /// <summary>
        /// Display name of the template.
        /// </summary>
		public string DisplayName
		{
			get { return displayName; }
		}
		
        /// <summary>
        /// The type of the Server object that is associated with the template.
        /// </summary>
		public string ObjectType
		{
			get { return objectType; }
		}

        /// <summary>
        /// The filename of the file.
        /// </summary>
		public string FileName
		{
			get { return fileName; }
		}
	}
}
