/*
 * Writes a small XML command file that asks for an import. The file holds a Command root named
 * Import with one Parameter named Filename, whose text is the import file path.
 * ProfileManager.CreateProfile uses it to put command.xml into a new profile's Toolbar\Activity
 * folder.
 */
using System.IO;
using System.Xml;

namespace Zalvozo.Entity.Profiles
{
	internal static class CommandHelper
	{
		private const string XmlCommandElement = "Command";
		private const string XmlNameAttribute = "Name";
		private const string XmlParameterElement = "Parameter";
		private const string XmlImportCommandName = "Import";
		private const string XmlFilenameParameter = "Filename";

		/// <summary>
		/// Stores an import command within the specified profile
		/// </summary>
		public static void StoreCommand(string commandFilename, string importFilename)
		{
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.CreateElement(XmlCommandElement));

			XmlElement commandElement = doc.DocumentElement;
			commandElement.SetAttribute(XmlNameAttribute, XmlImportCommandName);
				
			XmlElement parameterElement = doc.CreateElement(XmlParameterElement);
			parameterElement.SetAttribute(XmlNameAttribute, XmlFilenameParameter);
			parameterElement.InnerText = importFilename;

			commandElement.AppendChild(parameterElement);

			// The folder is created first because XmlDocument.Save does not create missing
			// directories, and a fresh profile has no Toolbar\Activity folder yet.
			string tmpCommandFolder = Path.GetDirectoryName(commandFilename);
			if (!Directory.Exists(tmpCommandFolder))
			{
				Directory.CreateDirectory(tmpCommandFolder);
			}

			doc.Save(commandFilename);
		}
	}
}
