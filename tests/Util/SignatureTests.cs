using System;
using System.IO;
using System.Security.Cryptography;
using Xunit;
using Zalvozo.Util.Security.Cryptography.RSA;

namespace Zalvozo.Tests.Util
{
    public class SignatureTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public SignatureTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        [Fact]
        public void AFileSignedWithAnImportedKeyVerifiesUntilItChanges()
        {
            string keyFile = Path.Combine(folder, "key.xml");
            string source = Path.Combine(folder, "source.txt");
            string signature = Path.Combine(folder, "source.sig");
            RSAKeyManager.ExportKey(RSAKeyManager.CreateNewKey(), keyFile);
            RSAParameters key = RSAKeyManager.ImportKey(keyFile);
            File.WriteAllText(source, "signed content");

            new RSASigner(key).Sign(source, signature);
            RSAVerifier verifier = new RSAVerifier(RSAKeyManager.ExtractPublicInfo(key));

            Assert.True(verifier.VerifySignature(source, signature));
            File.WriteAllText(source, "signed contenT");
            Assert.False(verifier.VerifySignature(source, signature));
        }

        [Fact]
        public void SignerRefusesAPublicOnlyKey()
        {
            RSAParameters publicKey = RSAKeyManager.ExtractPublicInfo(RSAKeyManager.CreateNewKey());

            Assert.Throws<ArgumentException>(() => new RSASigner(publicKey));
        }
    }
}
