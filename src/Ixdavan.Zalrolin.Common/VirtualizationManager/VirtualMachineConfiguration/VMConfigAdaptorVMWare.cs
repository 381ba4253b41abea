/*
 * Holds the table of VMware guest operating systems, each paired with the product's OS id and a
 * recommended SCSI controller type name, and turns such a type name into a new controller object.
 * The four constants are both the type names stored in the table and the case labels of the
 * factory, so a mapping's HypervisorScsiType can be passed straight to
 * CreateVirtualSCSIControllerByName.
 */
using System;
using Vim25Api;

namespace Ixdavan.Zalrolin.Common.VirtualizationManager.VirtualMachineConfiguration
{
    /// <summary>
    /// VMware specifics of a VM configuration: the guest operating systems with their recommended
    /// SCSI controller, and building a SCSI controller device from its type name.
    /// </summary>
    public static class VMConfigAdaptorVMWare
    {
        /// <summary>
        /// Each value equals the vSphere API type name of the controller class the factory builds
        /// for it; LsiLogic is also what any unmatched name yields.
        /// </summary>
        public const string LsiLogic = "VirtualLsiLogicController";
        public const string LsiLogicSas = "VirtualLsiLogicSASController";
        public const string ParaVirtual = "ParaVirtualSCSIController";
        public const string BusLogic = "VirtualBusLogicController";

        /// <summary>
        /// Built once, when the class is first used. The dictionary is keyed case-insensitively by
        /// hypervisor guest id, so a repeated id in any case would throw during type
        /// initialization. Two rows may share a product OS id, as OtherLinux does with different
        /// controllers.
        /// </summary>
        private static readonly HypervisorGuestOSMapping s_guestOperatingSystems = new HypervisorGuestOSMapping(new[]
        {
            new GuestOSMapping("windows7Server64Guest", "Windows2008R2", LsiLogicSas),
            new GuestOSMapping("windows8Server64Guest", "Windows2012", LsiLogicSas),
            new GuestOSMapping("windows9Server64Guest", "Windows2016", LsiLogicSas),
            new GuestOSMapping("windows2019srv_64Guest", "Windows2019", LsiLogicSas),
            new GuestOSMapping("windows2019srvNext_64Guest", "Windows2022", LsiLogicSas),
            new GuestOSMapping("windows7_64Guest", "Windows7", LsiLogicSas),
            new GuestOSMapping("windows9_64Guest", "Windows10", LsiLogicSas),
            new GuestOSMapping("winNetEnterpriseGuest", "Windows2003", LsiLogic),
            new GuestOSMapping("rhel6_64Guest", "RedHat6", ParaVirtual),
            new GuestOSMapping("rhel7_64Guest", "RedHat7", ParaVirtual),
            new GuestOSMapping("rhel8_64Guest", "RedHat8", ParaVirtual),
            new GuestOSMapping("centos7_64Guest", "CentOS7", ParaVirtual),
            new GuestOSMapping("centos8_64Guest", "CentOS8", ParaVirtual),
            new GuestOSMapping("sles12_64Guest", "Suse12", ParaVirtual),
            new GuestOSMapping("sles15_64Guest", "Suse15", ParaVirtual),
            new GuestOSMapping("ubuntu64Guest", "Ubuntu", ParaVirtual),
            new GuestOSMapping("debian10_64Guest", "Debian10", ParaVirtual),
            new GuestOSMapping("otherLinux64Guest", "OtherLinux", LsiLogic),
            new GuestOSMapping("other3xLinux64Guest", "OtherLinux", ParaVirtual)
        });

        public static HypervisorGuestOSMapping GetHypervisorGuestOperatingSystems()
        {
            // Every call returns the same shared instance.
            return s_guestOperatingSystems;
        }

        /// <summary>
        /// A controller of the named type; an empty or unknown name gives an LSI Logic controller.
        /// </summary>
        public static VirtualSCSIController CreateVirtualSCSIControllerByName(string scsiTypeName)
        {
            // Matching is ordinal and case-sensitive, unlike the guest-id lookup, so
            // "paravirtualscsicontroller" falls to the default and gives an LSI Logic controller.
            // Null becomes an empty string and also reaches the default.
            switch (scsiTypeName ?? string.Empty)
            {
                case LsiLogicSas:
                    return new VirtualLsiLogicSASController();
                case ParaVirtual:
                    return new ParaVirtualSCSIController();
                case BusLogic:
                    return new VirtualBusLogicController();
                default:
                    return new VirtualLsiLogicController();
            }
        }
    }
}
