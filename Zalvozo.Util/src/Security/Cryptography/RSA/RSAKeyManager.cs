using System;
using System.Security.Cryptography;
using System.IO;
using System.Xml.Serialization;

namespace Zalvozo.Util.Security.Cryptography.RSA
{
    /// <summary>
    /// This class handles generation of RSA keys, and loading / saving them onto disk.
    /// </summary>
    public static class RSAKeyManager
    {
        /// <summary>
        /// Generate a new RSA Key.
        /// </summary>
        /// <returns>returns a set of parameters that contain the public and private key</returns>
        public static RSAParameters CreateNewKey()
        {
            RSACryptoServiceProvider rsaProvider = new RSACryptoServiceProvider();
            return rsaProvider.ExportParameters(true);
        }

        /// <summary>
        /// Extracts Public-only Key Parameters from a Private Key
        /// </summary>
        /// <param name="privateKeyInfo"></param>
        /// <returns></returns>
        public static RSAParameters ExtractPublicInfo(RSAParameters privateKeyInfo)
        {
            RSACryptoServiceProvider rsaProvider = new RSACryptoServiceProvider();
            rsaProvider.ImportParameters(privateKeyInfo);
            return rsaProvider.ExportParameters(false);
        }

        /// <summary>
        /// Export an RSA key to stream.
        /// </summary>
        /// <param name="keyInfo">RSA key parameters</param>
        /// <param name="fileStream">destination stream</param>
        public static void ExportKey(RSAParameters keyInfo, Stream fileStream)
        {
            XmlSerializer serializer = GetDefaultFormatter(typeof(RSAParameters));
            serializer.Serialize(fileStream, keyInfo);
        }

        /// <summary>
        /// Export an RSA key to file.
        /// </summary>
        /// <param name="keyInfo">RSA key parameters</param>
        /// <param name="fileName">destination file name</param>
        public static void ExportKey(RSAParameters keyInfo, String fileName)
        {
            using (Stream fileStream = File.Create(fileName))
            {
                ExportKey(keyInfo, fileStream);
            }
        }

        /// <summary>
        /// Import an RSA key from a stream.
        /// </summary>
        /// <param name="fileStream">source stream</param>
        /// <returns>RSA key parameters</returns>
        public static RSAParameters ImportKey(Stream fileStream)
        {
            XmlSerializer serializer = GetDefaultFormatter(typeof(RSAParameters));
            return (RSAParameters)serializer.Deserialize(fileStream);
        }

        /// <summary>
        /// Import an RSA key from file.
        /// </summary>
        /// <param name="fileName">source file name</param>
        /// <returns>RSA key parameters</returns>
        public static RSAParameters ImportKey(String fileName)
        {
            using (Stream fileStream = File.OpenRead(fileName))
            {
                return ImportKey(fileStream);
            }
        }

        private static XmlSerializer GetDefaultFormatter(Type type)
        {
            return new XmlSerializer(type);
        }

    }//class RSAKeyManager ends
}//namespace ends
