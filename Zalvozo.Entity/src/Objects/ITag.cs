namespace Zalvozo.Entity.Objects
{
	/// <summary>
	/// Tag-able interface
	/// </summary>
	public interface ITag
	{
		/// <summary>
		/// Name of Object
		/// </summary>
		string Name {get;}
	}
}
