/*
 * Types a vCenter cluster's id as one kind of compute resource identifier.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// Identifies a vCenter cluster.
    /// </summary>
    [DataContract, Serializable]
    public class ClusterIdentifier : BaseComputeResourceIdentifier
    {
        /// <summary>
        /// Passes the id unchanged up through BaseComputeResourceIdentifier.
        /// </summary>
        public ClusterIdentifier(string id) : base(id)
        {
        }
    }
}
