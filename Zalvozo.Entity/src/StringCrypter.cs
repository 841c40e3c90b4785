/*
 * Implements ICrypter<string> by passing each string unchanged to SimpleScrambler's Encrypt or
 * Decrypt.
 */
using Zalvozo.Util.Security.Cryptography;

namespace Zalvozo.Entity
{
	internal class StringCrypter : ICrypter<string>
	{
		public string Encrypt(string value)
		{
		    return SimpleScrambler.Encrypt(value);
		}

		public string Decrypt(string value)
		{
		    return SimpleScrambler.Decrypt(value);
		}
	}
}
