using System;
using System.Security.Cryptography;
using System.IO;

namespace Zalvozo.Util.Security.Cryptography.RSA
{
    /// <summary>
    /// This class does a signature operation with a RSA key.  A dicision is made
    /// between the public / private version of the key depending on the operation.
    /// </summary>
    public class RSASigner : Signer
    {
        private RSACryptoServiceProvider rsaProvider;

        public RSASigner(RSAParameters keyInfo)
        {
            rsaProvider = new RSACryptoServiceProvider();
            rsaProvider.ImportParameters(keyInfo);

            // ImportParameters accepts public-only parameters, so the check has to come after the
            // import; signing needs the private key.
            if (rsaProvider.PublicOnly)
            {
                throw new ArgumentException("Signer requires private key info", "rsaParameters");
            }
        }

        public override byte[] SignData(Stream stream)
        {
            // A verifier must hash with this same algorithm for the signature to match.
            return rsaProvider.SignData(stream, DefaultHashAlgorithm);
        }

        protected Object DefaultHashAlgorithm
        {
            get { return new SHA1CryptoServiceProvider(); }
        }
    }
}
