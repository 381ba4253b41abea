/*
 * Gives vCloud Director organizations and virtual datacenters distinct identifier types, each over
 * one string id.
 */
using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VCD.Identifiers
{
    [DataContract, Serializable]
    public class VCDOrganizationIdentifier : StringIdentifier
    {
        /// <summary>
        /// Passes the id unchanged to the base constructor.
        /// </summary>
        public VCDOrganizationIdentifier(string id) : base(id)
        {
        }
    }

    [DataContract, Serializable]
    public class VCDVirtualDatacenterIdentifier : StringIdentifier
    {
        public VCDVirtualDatacenterIdentifier(string id) : base(id)
        {
        }
    }
}
