/*
 * Three severities: Information is 0, Warning 1 and Error 2.
 */
namespace Zalvozo.Entity.SyncService
{
    public enum ErrorType
    {
        Information = 0,
        Warning,
        Error
    }
}
