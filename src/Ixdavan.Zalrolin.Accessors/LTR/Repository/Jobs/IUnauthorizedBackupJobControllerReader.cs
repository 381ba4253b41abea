namespace Ixdavan.Zalrolin.Accessors.LTR.Repository.Jobs
{
    /// <summary>
    /// The job reads without privilege checks; only the authorized controller and the accessors'
    /// own code take it.
    /// </summary>
    public interface IUnauthorizedBackupJobControllerReader : IBackupJobControllerReader
    {
    }
}
