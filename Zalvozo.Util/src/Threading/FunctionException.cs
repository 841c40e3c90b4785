namespace Zalvozo.Util.Threading
{
	using System;

	/// <summary>
	/// delegate for handling FunctionExceptions
	/// </summary>
	/// <param name="ex">The exception occured</param>
	/// <param name="param">Parameters of the delegate</param>
	public delegate void FunctionException(Exception ex, object param);
}
