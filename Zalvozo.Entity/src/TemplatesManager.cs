/*
 * Loads style and layout template descriptions from templates.xml in a Templates folder beside the
 * executing assembly and answers queries over them. GetStylesLayoutsFromFile must run first: it
 * fills the two static lists once under a lock, and until then the lookup methods return empty
 * lists. Lookups filter those lists by item type name, and SaveDefaultToConfiguration uses them to
 * write each type's default style and layout file name into a Configuration.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.IO;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity
{
    public static class TemplatesManager
    {
        public static IList<TemplatesInfo> GetObjectTypeStyles(ItemType pType)
        {
            // A new list is returned on each call, so adding or removing entries in it does not
            // change the cached templates.
            IList<TemplatesInfo> templates = new List<TemplatesInfo>();
            foreach (TemplatesInfo templateInfo in cssArray)
            {
                // Compares lowercased strings, so an ObjectType attribute of "rssfeed" or
                // "RSSFEED" matches ItemType.RssFeed; an entry matches only when its attribute
                // spells the enum member name.
                if (templateInfo.ObjectType.ToLower() == pType.ToString().ToLower())
                    templates.Add(templateInfo);
            }
            return templates;
        }
        public static IList<TemplatesInfo> GetObjectTypeLayouts(ItemType pType)
        {
            IList<TemplatesInfo> templates = new List<TemplatesInfo>();
            // Same filter as GetObjectTypeStyles, applied to the layout list.
            foreach (TemplatesInfo templateInfo in layoutArray)
            {
                if (templateInfo.ObjectType.ToLower() == pType.ToString().ToLower())
                    templates.Add(templateInfo);
            }
            return templates;
        }

        private static readonly object loadLocker = new object();
        /// <summary>
        /// Set only after a file was found and read; a missing file leaves it false so a later call
        /// tries again.
        /// </summary>
        private static bool isLoaded = false;
        /// <summary>
        /// Filled by ReadTemplatesList in file order, which GetDeafultValue relies on when it picks
        /// the first default.
        /// </summary>
        private static IList<TemplatesInfo> cssArray = new List<TemplatesInfo>();
        private static IList<TemplatesInfo> layoutArray = new List<TemplatesInfo>();
        private const string TemplatesFile = "templates.xml";
        private const string TemplatesFolder = "Templates";

        /// <summary>
        /// Загрузка списка css и layout из файла templates.xml
        /// </summary>
        /// <returns>True - если успешно загружено. False - в противном случае</returns>
        public static bool GetStylesLayoutsFromFile()
        {
            // Holding the lock across the check and the read keeps two callers from filling the
            // lists at the same time.
            lock (loadLocker)
            {
                if (!isLoaded)
                {
                    string templatesFilePath = CheckTemplatesFile();
                    if (string.IsNullOrEmpty(templatesFilePath)) // если файл не загружен
                        return false;

                    ReadTemplatesList(templatesFilePath);
                    // Set even when ReadTemplatesList swallowed an exception partway, so a
                    // malformed file still counts as loaded and the method returns true with
                    // whatever entries were read before the error.
                    isLoaded = true;
                }
                return true;
            }
        }

        /// <summary>
        /// Проверка наличия файла с шаблонами
        /// </summary>
        private static string CheckTemplatesFile()
        {
            // For an assembly in directory D, the checked path is D/Templates/templates.xml.
            string folderPath =
                Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), TemplatesFolder);
            // полный путь к файлу с шаблонами
            folderPath = Path.Combine(folderPath, TemplatesFile);
            // Returns null rather than throwing, so the caller can report a missing file as false.
            if (!File.Exists(folderPath)) // если файл не загружен
                return null;

            return folderPath;
        }

        /// <summary>
        /// Загрузка списка
        /// </summary>
        private static void ReadTemplatesList(string filePath)
        {
            try
            {
                // Clearing first keeps a second read from appending duplicate entries.
                cssArray.Clear();
                layoutArray.Clear();

                using (var reader = new XmlTextReader(filePath))
                {
                    // With no resolver, the reader does not fetch DTDs or other external resources
                    // the file refers to.
                    reader.XmlResolver = null;
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            switch (reader.Name)
                            {
                                case "Style":
                                    {
                                        // читаем элемент style
                                        if (reader.AttributeCount == 0) // нет аттрибутов
                                            continue; // значит CSS стили не прочитаются
                                        // An element with no attributes, or with a missing or
                                        // empty ObjectType, is skipped by the continue statements
                                        // above and below and adds nothing.
                                        string objType = null;
                                        objType = reader.GetAttribute("ObjectType"); // строка с типом объекта
                                        if (string.IsNullOrEmpty(objType)) // если нет типа объекта
                                            continue;

                                        // Only presence matters: any non-empty Default value, even
                                        // "false", marks the entry as default.
                                        string isDef = reader.GetAttribute("Default");
                                        // ReadSubtree gives a reader limited to this Style
                                        // element; its first Read lands on the Style element
                                        // itself, so the loop below starts at the children.
                                        XmlReader localReader = reader.ReadSubtree();
                                        localReader.Read();
                                        string fileName = null;
                                        string displayName = null;
                                        // Any descendant named DisplayName or FileName is taken,
                                        // the last occurrence wins, and a missing one leaves null
                                        // in the entry.
                                        while (localReader.Read())
                                        {
                                            if (localReader.NodeType == XmlNodeType.Element)
                                            {
                                                switch (localReader.Name)
                                                {
                                                    case "DisplayName":
                                                        displayName = localReader.ReadString();
                                                        break;
                                                    case "FileName":
                                                        fileName = localReader.ReadString();
                                                        break;
                                                }
                                            }
                                        }
                                        // Added even when DisplayName or FileName was absent.
                                        cssArray.Add(new TemplatesInfo(displayName, !string.IsNullOrEmpty(isDef), objType, fileName));
                                        break;
                                    }

                                // Parsed the same way as Style, but added to layoutArray.
                                case "Layout":
                                    {
                                        // читаем элемент layout
                                        if (reader.AttributeCount == 0) // нет аттрибутов
                                            continue; // значит шаблон не прочитается
                                        string objType = null;
                                        objType = reader.GetAttribute("ObjectType"); // строка с типом объекта
                                        if (string.IsNullOrEmpty(objType)) // если нет типа объекта
                                            continue;
                                        string isDef = reader.GetAttribute("Default");
                                        XmlReader localReader = reader.ReadSubtree();
                                        localReader.Read();

                                        string fileName = null;
                                        string displayName = null;
                                        while (localReader.Read())
                                        {
                                            if (localReader.NodeType == XmlNodeType.Element)
                                            {
                                                switch (localReader.Name)
                                                {
                                                    case "DisplayName":
                                                        displayName = localReader.ReadString();
                                                        break;
                                                    case "FileName":
                                                        fileName = localReader.ReadString();
                                                        break;
                                                }
                                            }
                                        }
                                        layoutArray.Add(new TemplatesInfo(displayName, !string.IsNullOrEmpty(isDef), objType, fileName));
                                    }
                                    break;
                            } // switch
                        } // if
                    } // while
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Ищем дефолтовый стиль в массиве шаблонов
        /// </summary>
        private static string GetDeafultValue(IList<TemplatesInfo> dict)
        {
            // Returns the FileName of the first default entry in list order; when no entry is
            // default, or the list is empty, the result is null.
            foreach (TemplatesInfo info in dict)
            {
                if (info.IsDefault)
                    return info.FileName;
            }
            return null;
        }
        /// <summary>
        /// Store default templates information to the configuration file.
        /// </summary>
        /// <param name="configuration">Configuration to store default templates information to.</param>
        public static void SaveDefaultToConfiguration(Configuration configuration)
        {
            // Each of the twelve assignments stands alone; an exception stops the rest and is
            // swallowed, leaving earlier properties set. A null configuration throws
            // NullReferenceException on the first assignment, caught here, so nothing is written.
            try
            {
                // Example: if templates.xml lists two Community styles and only the second has
                // Default, CommunityDefaultCSS gets that second style's FileName; with no
                // Community default it becomes null.
                configuration.CommunityDefaultCSS = GetDeafultValue(GetObjectTypeStyles(ItemType.Community));
                configuration.BookmarkDefaultCSS = GetDeafultValue(GetObjectTypeStyles(ItemType.Bookmark));
                configuration.FolderDefaultCSS = GetDeafultValue(GetObjectTypeStyles(ItemType.Folder));
                configuration.RSSDefaultCSS = GetDeafultValue(GetObjectTypeStyles(ItemType.RssFeed));
                configuration.PodcastDefaultCSS = GetDeafultValue(GetObjectTypeStyles(ItemType.PodcastFeed));
                configuration.AlertCatDefaultCSS = GetDeafultValue(GetObjectTypeStyles(ItemType.AlertCategory));

                configuration.CommunityDefaultLayout = GetDeafultValue(GetObjectTypeLayouts(ItemType.Community));
                configuration.BookmarkDefaultLayout = GetDeafultValue(GetObjectTypeLayouts(ItemType.Bookmark));
                configuration.FolderDefaultLayout = GetDeafultValue(GetObjectTypeLayouts(ItemType.Folder));
                configuration.RSSDefaultLayout = GetDeafultValue(GetObjectTypeLayouts(ItemType.RssFeed));
                configuration.PodcastDefaultLayout = GetDeafultValue(GetObjectTypeLayouts(ItemType.PodcastFeed));
                configuration.AlertCatDefaultLayout = GetDeafultValue(GetObjectTypeLayouts(ItemType.AlertCategory));
            }
            catch (Exception)
            {
            }
        }
    }
}
