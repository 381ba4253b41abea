using System;

namespace NtfsSharp.Journal
{
    /// <summary>
    /// The journal could not be replayed.
    /// </summary>
    public class FailedJournalExecution : Exception
    {
        public FailedJournalExecution(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
