using System;
using Ixdavan.Infra;

namespace Ixdavan.Platform.PublicCloud.Interfaces
{
    /// <summary>
    /// Thrown when a storage call (blobs) fails.
    /// </summary>
    public class CloudStorageException : IxdavanException
    {
        public CloudStorageException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
