/*
 * Reversibly converts strings to Base64 ciphertext and back with Rijndael, keyed from a fixed
 * class-level password, so Decrypt(Encrypt(s)) returns s. Null input and every failure give null
 * instead of an exception.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace Zalvozo.Util.Security.Cryptography
{
	/// <summary>
	/// SimpleScrambler
	/// self encrypt-decrypt
	/// </summary>
	public static class SimpleScrambler
	{
        /// <summary>
        /// Both methods derive the key from this value; changing it makes earlier output
        /// undecryptable.
        /// </summary>
        private static string password = "PLACEHOLDER_PASSWORD";

		public static string Encrypt(string source)
		{
            try
            {
                if (source == null)
                    return null;

			    // Get the bytes of the string
			    byte[] bytesToBeEncrypted = Encoding.UTF8.GetBytes(source);
			
			    SymmetricAlgorithm symmAlgo = Rijndael.Create();

                {
                    // The 16-byte key is derived with no salt and the IV is fixed, so equal inputs
                    // always give equal ciphertext; Decrypt must use exactly the same derivation.
                    ICryptoTransform cTransform = symmAlgo.CreateEncryptor(new PasswordDeriveBytes(password, null).GetBytes(16), new byte[16]);
                    MemoryStream memStream = new MemoryStream();
                    CryptoStream cStream = new CryptoStream(memStream, cTransform, CryptoStreamMode.Write);
                    cStream.Write(bytesToBeEncrypted, 0, bytesToBeEncrypted.Length);
                    // Writes the final padded block; without it the last bytes would be missing
                    // from memStream.
                    cStream.FlushFinalBlock();
                    string base64 = Convert.ToBase64String(memStream.ToArray());
                    return base64;
                }
            }
            catch 
            {
            }
            // Reached only when the try block threw.
            return null;
		}

        public static string Decrypt(string source)
        {
            try
            {
                if (source == null)
                    return null;

                // Get the bytes of the string
                byte[] bytesToBeDecrypted = Convert.FromBase64String(source);

                SymmetricAlgorithm symmAlgo = Rijndael.Create();
                {
                    ICryptoTransform cTransform = symmAlgo.CreateDecryptor(new PasswordDeriveBytes(password, null).GetBytes(16), new byte[16]);
                    MemoryStream memStream = new MemoryStream(bytesToBeDecrypted);
                    CryptoStream cStream = new CryptoStream(memStream, cTransform, CryptoStreamMode.Read);
                    // Decodes the plaintext as UTF-8 by default, matching the encoding used in
                    // Encrypt.
                    StreamReader reader = new StreamReader(cStream);
                    string result = reader.ReadToEnd();
                    return result;
                }
            }
            catch
            {
            }
            // A wrong key or corrupted data fails while the padding is checked, also giving null.
            return null;
        }
	}
}
