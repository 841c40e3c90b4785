/*
 * Tests the profile manager on the test's base folder: how names map to folders, how an anonymous
 * profile receives an import command, and how a named profile receives the existing settings. It
 * also checks which profile is the default as profiles are added, set and deleted, and that a
 * damaged Profiles.dat stops creation without being rewritten.
 */
using System;
using System.IO;
using System.Xml;
using Xunit;
using Zalvozo.Entity.Profiles;

namespace Zalvozo.Tests.Entity
{
    public class ProfileManagerTests : ProfileFolder
    {
        [Fact]
        public void CreateProfileMakesItsFolderUnderTheBasePath()
        {
            // A folder that already exists forces the next profile with that name onto a suffixed
            // folder.
            Directory.CreateDirectory(Path.Combine(ProfileManager.BasePath, "Bob"));

            // Each ':', ' ' and '/' becomes '_', so the folder is "Ann__a_b".
            string ann = ProfileManager.CreateProfile("Ann: a/b", false, true);
            string bob = ProfileManager.CreateProfile("Bob", false, false);

            Assert.StartsWith(Folder, ProfileManager.BasePath);
            Assert.Equal(Path.Combine(ProfileManager.BasePath, "Ann__a_b"), ann);
            // "Bob" is taken on disk, so the folder becomes "Bob0".
            Assert.Equal(Path.Combine(ProfileManager.BasePath, "Bob0"), bob);
            Assert.True(Directory.Exists(ann) && Directory.Exists(bob));
            // Usernames are compared ignoring case, both for duplicates and in GetProfilePath.
            Assert.Throws<ArgumentException>(() => ProfileManager.CreateProfile("ANN: A/B", false, false));
            Assert.Equal(ann, ProfileManager.GetProfilePath("ann: a/b"));
            // The first profile created becomes the default.
            Assert.Equal("Ann: a/b", ProfileManager.GetDefaultProfile().Username);
            Assert.Equal(2, ProfileManager.GetProfiles().Count);
        }

        [Fact]
        public void AnAnonymousProfileGetsTheImportAndANamedOneItsSettings()
        {
            Directory.CreateDirectory(ProfileManager.BasePath);
            string import = Path.Combine(ProfileManager.BasePath, "MyStuff.xml");
            File.WriteAllText(import, "<stuff/>");

            // The anonymous profile gets a toolbar command that imports the XML file found in the
            // base folder.
            string guest = ProfileManager.CreateProfile("Guest", true, false);
            File.WriteAllText(Path.Combine(guest, "Settings.xml"), "<settings/>");
            // The named profile gets a copy of the settings file written into the anonymous
            // profile, and no toolbar folder.
            string ann = ProfileManager.CreateProfile("Ann", false, false);

            XmlDocument command = new XmlDocument();
            command.Load(Path.Combine(guest, "Toolbar", "Activity", "command.xml"));
            Assert.Equal("Import", command.DocumentElement.GetAttribute("Name"));
            Assert.Equal(import, command.DocumentElement["Parameter"].InnerText);
            Assert.Equal("<settings/>", File.ReadAllText(Path.Combine(ann, "Settings.xml")));
            Assert.False(Directory.Exists(Path.Combine(ann, "Toolbar")));
        }

        [Fact]
        public void TheDefaultFallsBackAndMovesOnDelete()
        {
            ProfileManager.CreateProfile("Ann", false, false);
            ProfileManager.CreateProfile("Bob", false, false);
            Assert.Equal("Ann", ProfileManager.GetDefaultProfile().Username);

            ProfileManager.CreateProfile("Guest", true, false);
            // Creating an anonymous profile makes it the default.
            Assert.Equal("Guest", ProfileManager.GetDefaultProfile().Username);
            ProfileManager.SetDefaultProfile("Bob");
            Assert.Equal("Bob", ProfileManager.GetDefaultProfile().Username);
            // Setting an unknown profile as default throws.
            Assert.Throws<ArgumentException>(() => ProfileManager.SetDefaultProfile("Nobody"));

            ProfileManager.DeleteProfile("Bob");
            // Deleting the default falls back to the anonymous profile, and after that to the
            // remaining named one.
            Assert.Equal("Guest", ProfileManager.GetDefaultProfile().Username);
            ProfileManager.DeleteProfile("Guest");
            ProfileManager.CreateProfile("Cid", false, true);
            ProfileManager.DeleteProfile("Cid");
            Assert.Equal("Ann", ProfileManager.GetDefaultProfile().Username);
            Assert.Equal(new[] { "Ann" }, new[] { ProfileManager.GetProfiles()[0].Username });

            string profiles = Path.Combine(ProfileManager.BasePath, "Profiles.dat");
            File.WriteAllText(profiles, "<ProfileList><Profile>");
            // An unreadable Profiles.dat makes creation throw, and the file is left as it was.
            Assert.Throws<InvalidOperationException>(() => ProfileManager.CreateProfile("Bob", false, false));
            Assert.Equal("<ProfileList><Profile>", File.ReadAllText(profiles));
        }
    }
}
