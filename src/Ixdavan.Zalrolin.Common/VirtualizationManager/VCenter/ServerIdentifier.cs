/*
 * Types a hypervisor manager server's id, keeping it distinct from the other string identifiers.
 */
using System;
using System.Runtime.Serialization;
using Ixdavan.Zalrolin.Common;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// Identifies a hypervisor manager server.
    /// </summary>
    [DataContract, Serializable]
    public class ServerIdentifier : StringIdentifier
    {
        /// <summary>
        /// The id goes unchanged to the base.
        /// </summary>
        public ServerIdentifier(string id) : base(id)
        {
        }
    }
}
