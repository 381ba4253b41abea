namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VirtualMachineConfiguration
{
    /// <summary>
    /// One guest operating system: the hypervisor's guest id, the product's own OS id and the SCSI
    /// controller type the hypervisor recommends for it.
    /// </summary>
    public class GuestOSMapping
    {
        public GuestOSMapping(string hypervisorOSId, string ixdavanOSId, string hypervisorScsiType)
        {
            HypervisorOSId = hypervisorOSId;
            IxdavanOSId = ixdavanOSId;
            HypervisorScsiType = hypervisorScsiType;
        }

        public string HypervisorOSId { get; private set; }
        public string IxdavanOSId { get; private set; }
        public string HypervisorScsiType { get; private set; }
    }
}
