using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.FLR
{
    /// <summary>
    /// Identifies a file-level restore session.
    /// </summary>
    [DataContract, Serializable]
    public class FlrSessionIdentifier : StringIdentifier
    {
        public FlrSessionIdentifier(string id) : base(id)
        {
        }
    }
}
