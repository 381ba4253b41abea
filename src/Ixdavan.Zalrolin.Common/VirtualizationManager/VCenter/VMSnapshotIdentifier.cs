/*
 * Types a VM snapshot's id so that it is not mixed up with VMIdentifier.
 */
using System;
using System.Runtime.Serialization;
using Ixdavan.Zalrolin.Common;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// Identifies a VM snapshot.
    /// </summary>
    [DataContract, Serializable]
    public class VMSnapshotIdentifier : StringIdentifier
    {
        /// <summary>
        /// Passes the id unchanged to StringIdentifier.
        /// </summary>
        public VMSnapshotIdentifier(string id) : base(id)
        {
        }
    }
}
