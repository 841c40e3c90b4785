namespace Zalvozo.Util
{
	using System.IO;
	using System.IO.Compression;

	/// <summary>
	/// Class encapsulates the GZip compression/uncompression
	/// </summary>
	public static class GZipHelper
	{
		/// <summary>
		/// Length of the buffer
		/// </summary>
		private const int BufferLength = 4096;

		/// <summary>
		/// Compress the input bytes to GZip format
		/// </summary>
		/// <param name="sourceBytes">Source byte stream</param>
		/// <returns>Compressed byte stream </returns>
		public static byte[] Zip(byte[] sourceBytes)
		{
			// The GZip stream is created with leaveOpen set to true, so closing it flushes the
			// GZip footer while the memory stream stays usable for ToArray.
			using (MemoryStream memoryStream = new MemoryStream())
			using (GZipStream compressionStream = new GZipStream(memoryStream, CompressionMode.Compress, true))
			{
				// A null sourceBytes throws here. An empty array still produces a complete GZip
				// header and footer.
				compressionStream.Write(sourceBytes, 0, sourceBytes.Length);
				// The explicit Close must come before ToArray; without it the final compressed
				// block and footer would be missing from the result.
				compressionStream.Close();

				// ToArray copies only the bytes written, not the unused capacity of the stream's
				// buffer.
				return memoryStream.ToArray();
			}
		}

		/// <summary>
		/// UnCompress the GZip bytes
		/// </summary>
		/// <param name="sourceBytes">Compressed byte stream</param>
		/// <returns>Source byte stream</returns>
		public static byte[] UnZip(byte[] sourceBytes)
		{
			using (MemoryStream memoryStream = new MemoryStream(sourceBytes))
			using (GZipStream compressionStream = new GZipStream(memoryStream, CompressionMode.Decompress))
			using (MemoryStream uncompressionStream = new MemoryStream())
			{
				// Reads until the GZip stream reports end of data. Input that is not valid GZip
				// makes the read throw instead of returning partial output.
				CopyStream(compressionStream, uncompressionStream);
				return uncompressionStream.ToArray();
			}
		}

		/// <summary>
		/// Copies the stream
		/// </summary>
		/// <param name="input">The input</param>
		/// <param name="output">The output</param>
		private static void CopyStream(Stream input, Stream output)
		{
			byte[] buffer = new byte[BufferLength];

			while (true)
			{
				int byteCount = input.Read(buffer, 0, buffer.Length);
				// A read of zero bytes is the only end signal. Shorter non-zero reads are normal
				// and are written out as they come.
				if (byteCount == 0)
				{
					break;
				}

				output.Write(buffer, 0, byteCount);
			}
		}
	}
}
