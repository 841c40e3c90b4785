namespace Zalvozo.Util.Threading
{
	/// <summary>
	/// FunctionEnd delegate
	/// </summary>
	/// <param name="param">The function end parameter.</param>
	public delegate void FunctionEnd(object param);
}
