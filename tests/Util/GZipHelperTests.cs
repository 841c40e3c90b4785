/*
 * Checks that GZipHelper.UnZip restores what Zip compressed, including empty input, and that it
 * rejects data that is not gzip.
 */
using System;
using System.Text;
using Xunit;
using Zalvozo.Util;

namespace Zalvozo.Tests.Util
{
    public class GZipHelperTests
    {
        [Fact]
        public void UnZipGivesBackWhatZipCompressed()
        {
            // 10,003 bytes made mostly of one repeated letter must shrink when compressed.
            byte[] source = Encoding.UTF8.GetBytes(new string('z', 10000) + "end");

            byte[] zipped = GZipHelper.Zip(source);

            Assert.True(zipped.Length < source.Length);
            Assert.Equal(source, GZipHelper.UnZip(zipped));
            // Empty input round-trips to an empty array.
            Assert.Empty(GZipHelper.UnZip(GZipHelper.Zip(new byte[0])));
        }

        [Fact]
        public void UnZipOfBytesThatAreNotGZipThrows()
        {
            // Only the fact that some exception is thrown is checked, not its type.
            Assert.ThrowsAny<Exception>(() => GZipHelper.UnZip(Encoding.UTF8.GetBytes("plain text, not gzip")));
        }
    }
}
