/*
 * Types a VM network card's id as its own identifier kind.
 */
using System;
using System.Runtime.Serialization;
using Ixdavan.Zalrolin.Common;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// Identifies a VM's NIC.
    /// </summary>
    [DataContract, Serializable]
    public class VNicIdentifier : StringIdentifier
    {
        /// <summary>
        /// Adds no checks; the id goes unchanged to the base.
        /// </summary>
        public VNicIdentifier(string id) : base(id)
        {
        }
    }
}
