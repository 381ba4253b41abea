using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.FLR
{
    /// <summary>
    /// Identifies a file download of a file-level restore.
    /// </summary>
    [DataContract, Serializable]
    public class FlrFileDownloadIdentifier : StringIdentifier
    {
        public FlrFileDownloadIdentifier(string id) : base(id)
        {
        }
    }
}
