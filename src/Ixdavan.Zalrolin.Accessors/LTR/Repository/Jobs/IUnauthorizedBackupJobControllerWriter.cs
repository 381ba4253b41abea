namespace Ixdavan.Zalrolin.Accessors.LTR.Repository.Jobs
{
    /// <summary>
    /// The job writes without privilege checks; only the authorized controller and the accessors'
    /// own code take it.
    /// </summary>
    public interface IUnauthorizedBackupJobControllerWriter : IBackupJobControllerWriter
    {
    }
}
