using System;
using System.Security.Cryptography;
using System.IO;

namespace Zalvozo.Util.Security.Cryptography.RSA
{
    /// <summary>
    /// This class does a signature operation with a RSA key.  A dicision is made
    /// between the public / private version of the key depending on the operation.
    /// </summary>
    public class RSAVerifier: Verifier
    {
        private RSACryptoServiceProvider rsaProvider;

        /// <summary>
        /// Public parameters are enough here; unlike RSASigner, no private-key check is made.
        /// </summary>
        public RSAVerifier(RSAParameters keyInfo)
        {
            rsaProvider = new RSACryptoServiceProvider();
            rsaProvider.ImportParameters(keyInfo);
        }

        public override bool VerifySignature(System.IO.Stream sourceStream, System.IO.Stream signatureStream)
        {
            // Both streams are read whole into memory, so their Length must be known and fit in an
            // Int32.
            long nSourceLength = sourceStream.Length;
            byte[] sourceBytes = new byte[nSourceLength];
            sourceStream.Read(sourceBytes, 0, (Int32)nSourceLength);

            long nSignatureLength = signatureStream.Length;
            byte[] signatureBytes = new byte[nSignatureLength];
            signatureStream.Read(signatureBytes, 0, (Int32)nSignatureLength);

            // Same hash algorithm as RSASigner, so its signatures verify here.
            return rsaProvider.VerifyData(sourceBytes, DefaultHashAlgorithm, signatureBytes);
        }

        protected Object DefaultHashAlgorithm
        {
            get { return new SHA1CryptoServiceProvider(); }
        }


    }
}
