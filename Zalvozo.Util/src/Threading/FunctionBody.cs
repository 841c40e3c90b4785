namespace Zalvozo.Util.Threading
{
	/// <summary>
	/// FunctionBody delegate
	/// </summary>
	/// <param name="param">Parameter for the delegate.</param>
	public delegate void FunctionBody(ref object param);
}
