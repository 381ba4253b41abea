// Stand-in for VMUtilsV25 of VMware's vSphere SDK samples (AppUtil): builds the configuration
// spec of a new VM. Written from its one caller in src/VCenterConnectionLayer.
using System;
using System.Linq;
using VCenterConnectionLayer;

namespace Vim25Api
{
    public class VMUtilsV25
    {
        private const int c_controllerKey = 1000;

        private readonly ExtendedAppUtil m_appUtil;

        public VMUtilsV25(ExtendedAppUtil appUtil)
        {
            m_appUtil = appUtil;
        }

        /// <summary>
        /// A spec for a VM named vmName whose files and one thin-less disk of volSizeMb live on the
        /// named datastore, behind one LSI Logic SCSI controller with the given bus sharing. The
        /// datastore must be one the host can use in the compute resource, else ArgumentException.
        /// </summary>
        public VirtualMachineConfigSpec createVmConfigSpec(string vmName, string datastoreName, int volSizeMb,
            ManagedObjectReference computeResourceMor, ManagedObjectReference hostMor, VirtualSCSISharing scsiShareBusMode)
        {
            ServiceUtilV25 serviceUtil = m_appUtil.GetServiceUtilV25();
            VimService service = m_appUtil.GetServiceConnectionV25().Service;

            var environmentBrowser = serviceUtil.GetMoRefProp(computeResourceMor, "environmentBrowser");
            ConfigTarget configTarget = service.QueryConfigTarget(environmentBrowser, hostMor);
            bool datastoreFound = configTarget != null && configTarget.datastore != null &&
                                  configTarget.datastore.Any(datastore => datastore.datastore != null && datastore.datastore.name == datastoreName);
            if (!datastoreFound)
            {
                throw new ArgumentException("Datastore " + datastoreName + " is not available to the host");
            }

            string datastorePath = "[" + datastoreName + "]";
            var controller = new VirtualLsiLogicController
            {
                key = c_controllerKey,
                busNumber = 0,
                sharedBus = scsiShareBusMode
            };
            var disk = new VirtualDisk
            {
                key = -1,
                controllerKey = c_controllerKey,
                controllerKeySpecified = true,
                unitNumber = 0,
                unitNumberSpecified = true,
                capacityInKB = (long)volSizeMb * 1024,
                backing = new VirtualDiskFlatVer2BackingInfo { fileName = datastorePath, diskMode = "persistent" }
            };

            return new VirtualMachineConfigSpec
            {
                name = vmName,
                guestId = "otherGuest",
                files = new VirtualMachineFileInfo { vmPathName = datastorePath },
                deviceChange = new[]
                {
                    new VirtualDeviceConfigSpec { operation = VirtualDeviceConfigSpecOperation.add, operationSpecified = true, device = controller },
                    new VirtualDeviceConfigSpec
                    {
                        operation = VirtualDeviceConfigSpecOperation.add,
                        operationSpecified = true,
                        fileOperation = VirtualDeviceConfigSpecFileOperation.create,
                        fileOperationSpecified = true,
                        device = disk
                    }
                }
            };
        }
    }
}
