using System.Xml;
using Xunit;
using Zalvozo.Entity.Objects;

namespace Zalvozo.Tests.Entity
{
    public class CommunityParserTests
    {
        [Fact]
        public void ParseBuildsTheTreeAndThePath()
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(
                "<Community Id='7a1b0c2d-0000-4000-8000-000000000001'><Name>Home</Name>" +
                "<Folder Id='7a1b0c2d-0000-4000-8000-000000000002'>" +
                "<Folder Id='7a1b0c2d-0000-4000-8000-000000000003'><Name>Work</Name>" +
                "<Bookmark Id='7a1b0c2d-0000-4000-8000-000000000004'><Name>News</Name><Url>http://news.example/</Url></Bookmark>" +
                "</Folder></Folder></Community>");
            Community community = new Community();

            CommunityParser.Parse(document.DocumentElement, community);

            Folder work = (Folder)community.ChildItems[0];
            Bookmark news = (Bookmark)work.ChildItems[0];
            Assert.Equal("Home/Work/News", news.GetPath());
            Assert.Equal("http://news.example/", news.Url);
        }
    }
}
