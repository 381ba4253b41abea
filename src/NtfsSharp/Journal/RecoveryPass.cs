/*
 * Passes numbered 0, 1 and 2, so comparing values follows the declared order.
 */
namespace NtfsSharp.Journal
{
    public enum RecoveryPass
    {
        Analysis = 0,
        Redo,
        Undo
    }
}
