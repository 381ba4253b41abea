using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VirtualMachineConfiguration
{
    /// <summary>
    /// The guest operating systems a hypervisor knows, looked up by the hypervisor's guest id.
    /// </summary>
    public class HypervisorGuestOSMapping
    {
        private readonly Dictionary<string, GuestOSMapping> m_byHypervisorOSId;

        public HypervisorGuestOSMapping(IEnumerable<GuestOSMapping> mappings)
        {
            m_byHypervisorOSId = mappings.ToDictionary(mapping => mapping.HypervisorOSId, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Null for a guest id the mapping does not hold (or a null id).
        /// </summary>
        public GuestOSMapping GetByHypervisorOSId(string hypervisorOSId)
        {
            GuestOSMapping mapping;
            return hypervisorOSId != null && m_byHypervisorOSId.TryGetValue(hypervisorOSId, out mapping) ? mapping : null;
        }
    }
}
