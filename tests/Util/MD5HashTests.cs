/*
 * Checks that MD5Hash gives the same uppercase hexadecimal digest for a string and for a stream of
 * that string's ASCII bytes, and that different accented characters give different digests.
 */
using System.IO;
using System.Text;
using Xunit;
using Zalvozo.Util.Security;

namespace Zalvozo.Tests.Util
{
    public class MD5HashTests
    {
        [Fact]
        public void HashOfAStringAndOfAStreamOfItsBytes()
        {
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", MD5Hash.GetHashString("abc"));
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", MD5Hash.GetHashString(new MemoryStream(Encoding.ASCII.GetBytes("abc"))));
            // Two strings that differ only in the accent on their last letter must give different
            // digests.
            Assert.NotEqual(MD5Hash.GetHashString("café"), MD5Hash.GetHashString("cafè"));
        }
    }
}
