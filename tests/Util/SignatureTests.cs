/*
 * Checks RSA signing of files. A key is created, exported and imported again, and a file signed
 * with the private key verifies with only the public part until its content changes. A signer is
 * refused a key that lacks the private part.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Xunit;
using Zalvozo.Util.Security.Cryptography.RSA;

namespace Zalvozo.Tests.Util
{
    /// <summary>
    /// Files go under TemporaryFolder, and xUnit removes them when it disposes the test instance.
    /// </summary>
    public class SignatureTests : TemporaryFolder
    {
        [Fact]
        public void AFileSignedWithAnImportedKeyVerifiesUntilItChanges()
        {
            string keyFile = Path.Combine(Folder, "key.xml");
            string source = Path.Combine(Folder, "source.txt");
            string signature = Path.Combine(Folder, "source.sig");
            // The key file is filled first with 10,000 characters, more than the exported key.
            // ImportKey can only succeed if ExportKey replaces the whole file and leaves none of
            // the old text behind.
            File.WriteAllText(keyFile, new string('x', 10000));
            RSAKeyManager.ExportKey(RSAKeyManager.CreateNewKey(), keyFile);
            RSAParameters key = RSAKeyManager.ImportKey(keyFile);
            File.WriteAllText(source, "signed content");

            new RSASigner(key).Sign(source, signature);
            // The verifier gets only the public part of the key.
            RSAVerifier verifier = new RSAVerifier(RSAKeyManager.ExtractPublicInfo(key));

            Assert.True(verifier.VerifySignature(source, signature));
            // Changing the last letter's case is enough to make verification fail.
            File.WriteAllText(source, "signed contenT");
            Assert.False(verifier.VerifySignature(source, signature));
        }

        [Fact]
        public void SignerRefusesAPublicOnlyKey()
        {
            RSAParameters publicKey = RSAKeyManager.ExtractPublicInfo(RSAKeyManager.CreateNewKey());

            // A key with only public information is refused when the signer is constructed, not
            // later when it signs.
            Assert.Throws<ArgumentException>(() => new RSASigner(publicKey));
        }
    }
}
