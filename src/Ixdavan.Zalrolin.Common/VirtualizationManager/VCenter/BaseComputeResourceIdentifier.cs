using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// Identifies a vCenter compute resource: a standalone host's or a cluster's.
    /// </summary>
    [DataContract, Serializable]
    public class BaseComputeResourceIdentifier : StringIdentifier
    {
        public BaseComputeResourceIdentifier(string id) : base(id)
        {
        }
    }
}
