/*
 * Checks that a RootFolderInfo survives being turned into bytes and read back under its key. It
 * also checks which strings count as keys: a Guid followed by an ItemType name.
 */
using System;
using System.Text;
using Xunit;
using Zalvozo.Entity;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Tests.Entity
{
    public class RootFolderInfoTests
    {
        [Fact]
        public void KeyAndBytesReadBackIntoTheSameFolder()
        {
            Guid id = Guid.NewGuid();
            // The non-ASCII character in the content checks that text encoding survives the byte
            // round trip.
            RootFolderInfo info = new RootFolderInfo(id, ItemType.Folder, 3, "<Folder>ü</Folder>");

            byte[] bytes = info.ToByteArray();
            RootFolderInfo read = new RootFolderInfo(info.Key, 4, bytes);

            // The key is the Guid's default string form followed directly by the type name, with
            // no separator.
            Assert.Equal(id + "Folder", info.Key);
            // The serialized form is expected to start with these fixed three bytes.
            Assert.Equal(new byte[] { 0x1f, 0x8b, 0x08 }, new[] { bytes[0], bytes[1], bytes[2] });
            Assert.Equal(new object[] { id, ItemType.Folder, 4, "<Folder>ü</Folder>" }, new object[] { read.Id, read.Type, read.Version, read.Content });
            // A version-1 record built from plain UTF-8 bytes gives that text back unchanged as
            // Content.
            Assert.Equal("plain", new RootFolderInfo(info.Key, 1, Encoding.UTF8.GetBytes("plain")).Content);
        }

        [Fact]
        public void OnlyAnIdFollowedByATypeIsAKey()
        {
            Guid id = Guid.NewGuid();

            Assert.True(RootFolderInfo.IsValidKey(id + "Community"));
            // "Nothing" is expected to fail because it does not name an ItemType.
            Assert.False(RootFolderInfo.IsValidKey(id + "Nothing"));
            // Order matters: the type name placed before the Guid is refused.
            Assert.False(RootFolderInfo.IsValidKey("Folder" + id));
            Assert.False(RootFolderInfo.IsValidKey("short"));
        }
    }
}
