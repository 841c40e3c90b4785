namespace Zalvozo.Entity.Objects
{
	/// <summary>
	/// Clickable item
	/// </summary>
	public interface IClickable
	{
		/// <summary>
		/// Url
		/// </summary>
		string Url
		{
			// ItemFilter's "url" filter reads this; a null or empty Url never matches a non-empty
			// pattern.
			get;
			set;
		}
	}
}
