using System;
using CommonFsSharp.Streams;
using Ixdavan.Infra.DataStructures;
using Ixdavan.VbaComm.DataContract;

namespace CommonFsSharp.Interfaces
{
    /// <summary>
    /// Disposable: release it once reads and statistics are no longer needed.
    /// </summary>
    public interface IDiskContentProvider : IContentProvider, IDisposable
    {
        /// <summary>
        /// Get the Size of this content
        /// </summary>
        Size Size { get; }

        ReadIoStatistics GetStatistics();
    }
}
