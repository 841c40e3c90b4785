using System;
using System.Diagnostics;

namespace Zalvozo.Entity
{
	/// <summary>
	/// Utility class 
	/// </summary>
	public static class SystemProfileUtility
	{
		/// <summary>
		/// Sets memory usage
		/// </summary>
		/// <param name="lnMaxSize"></param>
		/// <param name="lnMinSize"></param>
		public static void SetWorkingSet(int lnMaxSize, int lnMinSize)
		{
			// Any failure, including a missing permission or an invalid size, is swallowed without
			// notice. The maximum is set before the minimum.
			try
			{
				Process lpProcess = Process.GetCurrentProcess();

				// Sizes are in bytes.
				lpProcess.MaxWorkingSet = new IntPtr(lnMaxSize);
				lpProcess.MinWorkingSet = new IntPtr(lnMinSize);
			}
			catch
			{
				// permission to a unmanaged code is required for this call
			}
		}
	}
}
