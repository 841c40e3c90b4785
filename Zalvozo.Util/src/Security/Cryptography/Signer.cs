using System;
using System.IO;

namespace Zalvozo.Util.Security.Cryptography
{
    /// <summary>
    /// Abstract class for implementing cryptographic digital signatures.
    /// </summary>
    public abstract class Signer
    {
        /// <summary>
        /// Implemented by derived classes.  This function takes a stream of data and 
        /// returns a signature byte array with the private key of the object.
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public abstract byte[] SignData(Stream stream);

        /// <summary>
        /// Build the data signature with the specified private key.
        /// </summary>
        /// <param name="sourceStream">source file stream to be signed</param>
        /// <param name="signatureStream">destination file stream into which to write signature</param>
        public void Sign(Stream sourceStream, Stream signatureStream)
        {
            byte[] signedData = SignData(sourceStream);

            signatureStream.Write(signedData, 0, signedData.Length);
        }

        /// <summary>
        /// Generate digital signature for source file and writes it into the signature file.
        /// </summary>
        /// <param name="sourceFileName">source file to be signed</param>
        /// <param name="signatureFileName">destination file into which to write signature</param>
        public void Sign(String sourceFileName, String signatureFileName)
        {
            using (Stream sourceFileStream = File.OpenRead(sourceFileName))
            using (Stream signatureFileStream = File.Create(signatureFileName))
            {
                Sign(sourceFileStream, signatureFileStream);
            }
        }

    }//class Signer ends
}//namespace ends
