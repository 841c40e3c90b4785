namespace Zalvozo.Entity.SyncService
{
    /// <summary>
    /// Enum member denoting the server connectiity state
    /// </summary>
    public enum OnlineState
    {
        /// <summary>
        /// Server is online
        /// </summary>
        Online,
        /// <summary>
        /// Server is offline
        /// </summary>
        Offline,
        /// <summary>
        /// Server status unknown
        /// </summary>
        Indefinite
    }
}
