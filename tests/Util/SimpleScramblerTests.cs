/*
 * Checks that SimpleScrambler.Decrypt restores what Encrypt produced, including non-ASCII text. It
 * also checks that null input, and text Decrypt cannot read as base64, give null rather than an
 * exception.
 */
using Xunit;
using Zalvozo.Util.Security.Cryptography;

namespace Zalvozo.Tests.Util
{
    public class SimpleScramblerTests
    {
        [Fact]
        public void DecryptGivesBackWhatEncryptHid()
        {
            // The ö checks that characters outside ASCII survive the round trip.
            string encrypted = SimpleScrambler.Encrypt("proxy pass wörd");

            Assert.NotEqual("proxy pass wörd", encrypted);
            Assert.Equal("proxy pass wörd", SimpleScrambler.Decrypt(encrypted));
        }

        [Fact]
        public void NullAndTextThatIsNotBase64GiveNull()
        {
            Assert.Null(SimpleScrambler.Encrypt(null));
            Assert.Null(SimpleScrambler.Decrypt(null));
            // Input that is not valid base64 gives null instead of a format exception.
            Assert.Null(SimpleScrambler.Decrypt("not base64 !"));
        }
    }
}
