/*
 * Types a vCenter datacenter's id so another identifier kind cannot be passed in its place.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// Identifies a vCenter datacenter.
    /// </summary>
    [DataContract, Serializable]
    public class DatacenterIdentifier : StringIdentifier
    {
        /// <summary>
        /// The id goes to the base unchanged.
        /// </summary>
        public DatacenterIdentifier(string id) : base(id)
        {
        }
    }
}
