/// <summary>
///     Status of a community
/// </summary>
public enum CommunityStatus
{
	/// <summary>
	/// The values are fixed explicitly. ItemFilter's status filter parses the names, so renaming a
	/// member breaks saved filter values.
	/// </summary>
	Public = 0,
	Private = 1,
	Unknown = 2
}
