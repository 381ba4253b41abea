using System;
using Ixdavan.Infra;

namespace Ixdavan.Platform.PublicCloud.Interfaces
{
    /// <summary>
    /// Thrown when a compute call (disks, snapshots, access) fails.
    /// </summary>
    public class CloudComputeException : IxdavanException
    {
        public CloudComputeException(string message) : base(message)
        {
        }

        public CloudComputeException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
