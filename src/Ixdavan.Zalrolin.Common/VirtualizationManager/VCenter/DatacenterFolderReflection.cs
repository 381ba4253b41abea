/*
 * Serializable data contract for a vCenter datacenters folder's reflection, pairing its host
 * reflections with one VM folder whose machines carry identifiers and volumes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.Configuration;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter
{
    /// <summary>
    /// Reflection of the datacenters folder of a vCenter.
    /// </summary>
    [DataContract, Serializable]
    public class DatacenterFolderReflection
    {
        /// <summary>
        /// Nothing initializes this or VmFolder, so both stay null until assigned or deserialized.
        /// </summary>
        [DataMember]
        public List<HostReflection> Hosts { get; set; }

        [DataMember]
        public VmFolderReflection VmFolder { get; set; }
    }
}
