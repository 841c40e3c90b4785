#if !MOBILE_APP
using System;
using Zalvozo.Entity.Objects;
using Zalvozo.Util;
using System.Text;

namespace Zalvozo.Entity
{
    public class RootFolderInfo
    {
        private static readonly bool UseArchiveFormat = true;
        private static readonly Encoding encoding = Encoding.UTF8;
        private static readonly int guidLength = Guid.Empty.ToString().Length;

        public RootFolderInfo()
        {
        }

        public RootFolderInfo(Guid id, ItemType type, int version)
            : this(id, type, version, null)
        {
        }

        public RootFolderInfo(Guid id, ItemType type, int version, string content)
        {
            this.id = id;
            this.type = type;
            this.version = version;
            this.content = content;
        }

        public RootFolderInfo(string key, int version, byte[] bytes)
        {
            RootFolderInfo.ParseKey(key, out id, out type);
            this.version = version;
            this.content = GetStringRepresentation(bytes);
        }

        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        public ItemType Type
        {
            get { return type; }
            set { type = value; }
        }

        public int Version
        {
            get { return version; }
            set { version = value; }
        }

        public string Content
        {
            get { return content; }
            set { content = value; }
        }

        public string Key
        {
            get
            {
                return id + type.ToString();
            }
        }

        public override string ToString()
        {
            return content;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as RootFolderInfo);
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public bool Equals(RootFolderInfo info)
        {
            if (info == null) return false;
            return this.Id == info.Id;
        }

        public byte[] ToByteArray()
        {
            if (string.IsNullOrEmpty(content)) return null;

            var data = encoding.GetBytes(content);
            if (UseArchiveFormat)
                return GZipHelper.Zip(data);
            return data;
        }

        public static bool IsValidKey(string key)
        {
            try
            {
                ItemType type;
                Guid id;
                ParseKey(key, out id, out type);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string GetStringRepresentation(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0) return null;

            byte[] bytesToConvert;
            if (bytes.Length > 4 && bytes[0] == 0x1f && bytes[1] == 0x8b && bytes[2] == 0x08)
            {
                bytesToConvert = GZipHelper.UnZip(bytes);
            }
            else
            {
                bytesToConvert = bytes;
            }
            return encoding.GetString(bytesToConvert);
        }

        private static void ParseKey(string key, out Guid folderId, out ItemType folderType)
        {
            folderId = new Guid(key.Substring(0, guidLength));
            folderType = (ItemType)Enum.Parse(typeof(ItemType), key.Substring(guidLength));
        }

        private Guid id;
        private ItemType type;
        private int version;
        private string content;
    }
}
#endif
