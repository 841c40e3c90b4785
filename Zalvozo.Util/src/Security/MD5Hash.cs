/*
 * Computes MD5 digests of a stream or of a string's UTF-8 bytes, either as the raw 16 bytes or as
 * a 32-character uppercase hex string.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace Zalvozo.Util.Security
{
    public static class MD5Hash
    {
        public static byte[] GetHash(Stream stream)
        {
            MD5CryptoServiceProvider md5Provider = new MD5CryptoServiceProvider();
            // Reads from the stream's current position to its end.
            return md5Provider.ComputeHash(stream);
        }

        public static byte[] GetHash(String sourceString)
        {
            //convert string into bytes
            UTF8Encoding utf8Encoder = new UTF8Encoding();
            // A null string makes GetBytes throw ArgumentNullException.
            byte[] bytes = utf8Encoder.GetBytes(sourceString);

            MD5CryptoServiceProvider md5Provider = new MD5CryptoServiceProvider();
            return md5Provider.ComputeHash(bytes);
        }

        public static String GetHashString(Stream stream)
        {
            byte[] hashBytes = GetHash(stream);

            StringBuilder hashString = new StringBuilder(32);
            for (Int32 i = 0; i < hashBytes.Length; ++i)
            {
                // "X2" gives two uppercase digits per byte, e.g. 0x0A becomes "0A", so 16 bytes
                // yield the 32 characters the builder was sized for.
                hashString.Append(hashBytes[i].ToString("X2"));
            }
            return hashString.ToString();
        }

        public static String GetHashString(String sourceString)
        {
            byte[] hashBytes = GetHash(sourceString);

            StringBuilder hashString = new StringBuilder(32);
            for (Int32 i = 0; i < hashBytes.Length; ++i)
            {
                hashString.Append(hashBytes[i].ToString("X2"));
            }
            return hashString.ToString();
        }
    }
}
