using System;
using System.IO;
using System.Security.Cryptography;

namespace Zalvozo.Util.Security.Cryptography
{
    /// <summary>
    /// Abstract class for implementing cryptographic digital signature verification.
    /// </summary>
    public abstract class Verifier
    {
        /// <summary>
        /// Abstract method for implementing signature verification
        /// </summary>
        /// <param name="sourceStream"></param>
        /// <param name="signatureStream"></param>
        /// <returns></returns>
        public abstract bool VerifySignature(Stream sourceStream, Stream signatureStream);

        /// <summary>
        /// Verify the parameter data against the specified digital signature.
        /// </summary>
        /// <param name="sourceFileName">source file name that is to be verified</param>
        /// <param name="signatureFileName">source signature file name</param>
        /// <returns>true if source source conforms to signature; false otherwise</returns>
        public bool VerifySignature(String sourceFileName, String signatureFileName)
        {
            // Both files are closed when verification returns or throws. A missing file throws
            // here rather than returning false.
            using (Stream sourceFileStream = File.OpenRead(sourceFileName))
            using (Stream signatureFileStream = File.OpenRead(signatureFileName))
            {
                // Dispatches to the stream overload that each concrete verifier implements.
                return VerifySignature(sourceFileStream, signatureFileStream);
            }
        }

    }//class Verifier ends
}//namespace ends
