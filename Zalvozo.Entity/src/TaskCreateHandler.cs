using Zalvozo.Entity.Objects;

namespace Zalvozo.Entity
{
	/// <summary>
	/// Handles the creation of a task for an item.
	/// </summary>
	public delegate void TaskCreateHandler(Item item, string url, string fileName);
}
