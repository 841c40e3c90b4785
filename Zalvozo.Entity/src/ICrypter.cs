namespace Zalvozo.Entity
{
	/// <summary>
	/// A basic interface for Enrypting and Decrypting data
	/// </summary>
	/// <typeparam name="T">The Type to decrypter</typeparam>
	public interface ICrypter<T>
	{
		/// <summary>
		/// Decrypt should reverse Encrypt for the same instance.
		/// </summary>
		T Encrypt(T value);
		T Decrypt(T value);
	}
}
