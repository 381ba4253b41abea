/*
 * Types a vCenter vApp's id, separate from VCDVAppIdentifier for vCloud Director vApps.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// Identifies a vCenter vApp.
    /// </summary>
    [DataContract, Serializable]
    public class VAppIdentifier : StringIdentifier
    {
        /// <summary>
        /// Passes the id unchanged to the base.
        /// </summary>
        public VAppIdentifier(string id) : base(id)
        {
        }
    }
}
