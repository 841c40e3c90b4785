namespace Zalvozo.Entity.Invitations
{
    /// <summary>
    /// Enumeration of possible invitation statues
    /// </summary>
    public enum InvitationStatus
    {
        /// <summary>
        /// Values start at 0 for New.
        /// </summary>
        New,
        Active,
        Inactive
    }
}
