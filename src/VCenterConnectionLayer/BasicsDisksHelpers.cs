/*
 * Builds vSphere VirtualDeviceConfigSpec entries that attach, create, remove or resize virtual
 * disks, and picks a controller bus and unit number for a new disk. GetDiskConfigSpecAttach builds
 * the base add spec with flat or raw-mapping backing, and the two create methods layer a create
 * file operation, capacity and backing details on top of it. Controller and unit searches look at
 * both the VM's current devices and the pending configSpecs list. When a bus has no SCSI
 * controller, an add spec with a negative temporary key is appended to that list, so the same list
 * must be passed to later lookups and to the reconfigure call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vim25Api;
using Ixdavan.Infra.Log;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VirtualMachineConfiguration;
namespace VCenterConnectionLayer
{
    public static class BasicsDisksHelpers
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Compared against controller labels after lowercasing them, so "NVMe Controller 0"
        /// matches.
        /// </summary>
        private const string nvmeControllerLabel = "nvme controller";

        /// <summary>
        /// Takes the attach spec and marks its backing file for creation, then fills capacity, LUN
        /// uuid and device name. vmdkMode must be physical or virtual, because the backing is cast
        /// to the raw-mapping type below and any other mode leaves a flat or null backing.
        /// </summary>
        public static VirtualDeviceConfigSpec GetRawDiskConfigSpecCreate(string diskFileName, int unitNumber,
            int controllerKey, long volSizeKb, string uuid, string deviceName, VolumeMode vmdkMode)
        {
            var configSpec = GetDiskConfigSpecAttach(diskFileName, unitNumber, controllerKey, vmdkMode);
            configSpec.fileOperation = VirtualDeviceConfigSpecFileOperation.create;
            configSpec.fileOperationSpecified = true;

            var disk = (VirtualDisk)configSpec.device;
            disk.capacityInKB = volSizeKb;

            var diskFileBacking = (VirtualDiskRawDiskMappingVer1BackingInfo)disk.backing;
            diskFileBacking.lunUuid = uuid;
            diskFileBacking.deviceName = deviceName;

            return configSpec;
        }

        /// <summary>
        /// Creates a flat disk whose eagerlyScrub flag follows shared, so a shared disk is
        /// requested as eagerly zeroed and thick, while a non-shared disk is thin or not as the
        /// caller asks.
        /// </summary>
        public static VirtualDeviceConfigSpec GetFlatDiskConfigSpecCreate(string diskFileName, int unitNumber,
            int controllerKey, long volSizeKb, bool isThinProvisioned, bool shared)
        {
            var configSpec = GetDiskConfigSpecAttach(diskFileName, unitNumber, controllerKey, VolumeMode.disk_type_undefined);
            configSpec.fileOperation = VirtualDeviceConfigSpecFileOperation.create;
            configSpec.fileOperationSpecified = true;

            var disk = (VirtualDisk)configSpec.device;
            disk.capacityInKB = volSizeKb;
            var diskFileBacking = (VirtualDiskFlatVer2BackingInfo)disk.backing;
            diskFileBacking.thinProvisioned = isThinProvisioned;
            diskFileBacking.thinProvisionedSpecified = true;
            diskFileBacking.eagerlyScrub = shared;
            diskFileBacking.eagerlyScrubSpecified = true;

            // The check runs after the spec is built, but the spec is not stored anywhere, so a
            // rejected request leaves only the log entry behind.
            if (isThinProvisioned && shared)
            {
                var message = string.Format("Cannot create a shared disk that is thin-provisioned (volume {0})", diskFileName);
                s_logger.Error(message);
                throw new VMBasicsException(message);
            }

            return configSpec;
        }

        /// <summary>
        /// The null-conditional chain yields null when the config, its hardware or its device list
        /// is missing, and that case is reported as false.
        /// </summary>
        public static bool IsVmConfigContainsNVMEController(VirtualMachineConfigInfo vmConfigInfo)
        {
            var nvmeControllerExist = vmConfigInfo?.hardware?.device?.Any(virtualDevice => IsNvmeController(virtualDevice));
            return nvmeControllerExist.HasValue && nvmeControllerExist.Value;
        }

        /// <summary>
        /// Non-controllers stop at the type test; for controllers deviceInfo and its label must be
        /// non-null.
        /// </summary>
        public static bool IsNvmeController(VirtualDevice virtualDevice)
        {
            return virtualDevice is VirtualController && virtualDevice.deviceInfo.label.ToLower().Contains(nvmeControllerLabel);
        }
        
        /// <summary>
        /// Builds an add spec with no file operation, so an existing disk file is attached.
        /// Undefined mode gives a persistent flat backing, physical gives physicalMode raw mapping,
        /// virtual gives persistent virtualMode raw mapping, and any other value only logs a
        /// warning and leaves backing null.
        /// </summary>
        public static VirtualDeviceConfigSpec GetDiskConfigSpecAttach(string diskFileName, int unitNumber, int controllerKey, VolumeMode vmdkMode)
        {
            var diskConfigSpec = new VirtualDeviceConfigSpec();
            var disk = new VirtualDisk();

            switch (vmdkMode)
            {
                case VolumeMode.disk_type_undefined:
                    {
                        var diskFileBacking = new VirtualDiskFlatVer2BackingInfo { fileName = diskFileName, diskMode = "persistent" };
                        disk.backing = diskFileBacking;
                        break;
                    }
                case VolumeMode.physical:
                    {
                        disk.backing = GetRdmBackingInfo(diskFileName, "physicalMode");
                        break;
                    }
                case VolumeMode.@virtual:
                    {
                        var backingInfo = GetRdmBackingInfo(diskFileName, "virtualMode");
                        ((VirtualDiskRawDiskMappingVer1BackingInfo)backingInfo).diskMode = "persistent";
                        disk.backing = backingInfo;
                        break;
                    }
                default:
                    {
                        s_logger.Warn("None VolumeMode {0}", vmdkMode);
                        break;
                    }
            }

            // Derives a device key from controller and unit. Controller 1000 with unit 3 gives
            // 16003, and temporary controller -1 with unit 0 gives -16. Keys stay distinct per
            // controller only while unit numbers are below 16, which the unit search keeps.
            disk.key = (controllerKey * 16) + unitNumber;
            disk.controllerKey = controllerKey;
            disk.controllerKeySpecified = true;
            disk.unitNumber = unitNumber;
            disk.unitNumberSpecified = true;

            diskConfigSpec.operation = VirtualDeviceConfigSpecOperation.add;
            diskConfigSpec.operationSpecified = true;
            diskConfigSpec.device = disk;

            return diskConfigSpec;
        }

        /// <summary>
        /// The mode string goes straight into compatibilityMode, and diskMode is left for the
        /// caller to set.
        /// </summary>
        private static VirtualDeviceBackingInfo GetRdmBackingInfo(string diskFileName, string mode)
        {
            var backingInfo = new VirtualDiskRawDiskMappingVer1BackingInfo();
            backingInfo.fileName = diskFileName;
            backingInfo.compatibilityMode = mode;
            return backingInfo;
        }

        /// <summary>
        /// FindDisk throws when the file is not on the VM, so no spec is built for an unknown disk.
        /// Without toDestroy no file operation is set, and only the device is detached.
        /// </summary>
        public static VirtualDeviceConfigSpec GetDiskConfigSpecRemove(VirtualMachineConfigInfo vmConfigInfo, string diskFileName, bool toDestroy)
        {
            var diskConfigSpec = new VirtualDeviceConfigSpec();

            diskConfigSpec.device = FindDisk(vmConfigInfo, diskFileName);
            diskConfigSpec.operation = VirtualDeviceConfigSpecOperation.remove;
            diskConfigSpec.operationSpecified = true;

            if (toDestroy)
            {
                s_logger.Info("Going to destroy disk '{0}'. ", diskFileName);
                s_logger.Info("Disk will be deleted only if there aren't any other VM pointing to that disk.");
                diskConfigSpec.fileOperation = VirtualDeviceConfigSpecFileOperation.destroy;
                diskConfigSpec.fileOperationSpecified = true;
            }

            return diskConfigSpec;
        }

        /// <summary>
        /// Changes capacity on the VirtualDisk object taken from vmConfigInfo itself, so the
        /// caller's config info shows the new size before any reconfigure runs.
        /// </summary>
        public static VirtualDeviceConfigSpec GetDiskConfigSpecResize(VirtualMachineConfigInfo vmConfigInfo,
            string diskFileName, int unitNumber, int controllerKey, long volSizeKb)
        {
            var disk = FindDisk(vmConfigInfo, diskFileName);
            disk.capacityInKB = volSizeKb;

            var diskConfigSpec = new VirtualDeviceConfigSpec();
            diskConfigSpec.device = disk;
            diskConfigSpec.operation = VirtualDeviceConfigSpecOperation.edit;
            diskConfigSpec.operationSpecified = true;

            return diskConfigSpec;
        }

        /// <summary>
        /// Scans only the VM's current devices, not pending specs, and compares backing file names
        /// with exact, case-sensitive equality. The first match wins. Every disk backing is cast to
        /// a file backing, so a disk whose backing is not a file backing would fail the cast.
        /// </summary>
        public static VirtualDisk FindDisk(VirtualMachineConfigInfo vmConfigInfo, string diskFileName)
        {
            foreach (VirtualDevice virtualDevice in vmConfigInfo.hardware.device)
            {
                if (virtualDevice is VirtualDisk)
                {
                    var virtualDisk = (VirtualDisk)virtualDevice;
                    var virtualDiskFileBackingInfo = (VirtualDeviceFileBackingInfo)virtualDisk.backing;
                    if (virtualDiskFileBackingInfo.fileName.Equals(diskFileName))
                    {
                        return virtualDisk;
                    }
                }
            }

            var message = string.Format("No device found for disk '{0}'", diskFileName);
            s_logger.Error(message);
            throw new VMBasicsDeviceNotFoundException(message);
        }

        /// <summary>
        /// Bus numbers outside 0 to 3 return null instead of throwing. If min is greater than max,
        /// the loop never runs and the method throws. For each bus it gets or creates the SCSI
        /// controller, which may append to configSpecs, then looks for a free unit, then checks the
        /// sharing mode.
        /// </summary>
        public static DiskLocation FindAvailableDiskLocation(VirtualMachineConfigInfo vmConfigInfo, List<VirtualDeviceConfigSpec> configSpecs, bool shared, int minControllerNumber, int maxControllerNumber)
        {
            if (minControllerNumber < 0 || maxControllerNumber > 3)
            {
                s_logger.Info("bad controller number restrictions. requested min={0} max={1}", minControllerNumber, maxControllerNumber);
                return null;
            }

            // New controllers are created with noSharing, so a shared request can only land on an
            // existing or pending controller already set to physicalSharing. A controller created
            // for a bus that is then skipped stays in configSpecs.
            var sharedBusMeansShared = shared ? VirtualSCSISharing.physicalSharing : VirtualSCSISharing.noSharing;
            for (int busNumber = minControllerNumber; busNumber <= maxControllerNumber; busNumber++)
            {
                var scsiController = GetScsiControllerDeviceKeyOrCreateWithDefaultKey(vmConfigInfo, configSpecs, busNumber);

                var unitNumber = GetAvailableDiskUnitNumber(vmConfigInfo, configSpecs, scsiController);
                if (unitNumber == -1)
                {
                    s_logger.Info("SCSI Controller {0} is full of disks; moving to next one", busNumber);
                    continue;
                }

                if (scsiController.sharedBus != sharedBusMeansShared)
                {
                    s_logger.Info("SCSI Controller {0} has share mode {1} and not {2}", busNumber, scsiController.sharedBus, sharedBusMeansShared);
                    continue;
                }

                s_logger.Info("Using unit number {0} on SCSI Controller {1}", unitNumber, busNumber);
                // The returned key is negative when the controller was created in this call, and
                // it only refers to that controller within the same reconfigure.
                return new DiskLocation(busNumber, unitNumber, scsiController.key);
            }
            throw new VMBasicsException("Could not find SCSI Controller / Available unit number to create disk on!");
        }

        /// <summary>
        /// For the NVMe volume type it looks for an NVMe controller on that bus among current
        /// devices and pending specs. If none is found it falls back to the SCSI get-or-create
        /// path, so the returned controller may be SCSI. Every other volume type goes straight to
        /// the SCSI path.
        /// </summary>
        public static VirtualController GetControllerDevice(VirtualMachineConfigInfo vmConfigInfo, List<VirtualDeviceConfigSpec> configSpecs, int controllerNumber, VMVolumeType volumeType)
        {
            if (volumeType.Equals(VMVolumeType.NVMEController))
            {
                // Pending controllers built by CreateScsiAdapterConfigSpec carry a "new scsi
                // controller" label, so they are never matched as NVMe here.
                var NVMEControllers = vmConfigInfo.hardware.device.Where(device => IsNvmeController(device));
                var allControllers = NVMEControllers
                    .Concat(configSpecs.Select(deviceConfig => deviceConfig.device).Where(device => IsNvmeController(device)))
                    .Select(device => (VirtualController)device);
                var sameBusNumberDevice = allControllers.FirstOrDefault(dev => dev.busNumber == controllerNumber);
                /*Currently vCenter NFC agent try to add NVMEContoller without check controller bus number , 
                  If NVMEController already exist we need to aquire the current one.*/
                if (sameBusNumberDevice == null)
                {
                    return GetScsiControllerDeviceKeyOrCreateWithDefaultKey(vmConfigInfo, configSpecs, controllerNumber);
                }
                return sameBusNumberDevice;
            }
            return GetScsiControllerDeviceKeyOrCreateWithDefaultKey(vmConfigInfo, configSpecs, controllerNumber);
        }

        /// <summary>
        /// Returns an existing or pending SCSI controller on that bus. Otherwise it creates one
        /// whose type comes from the guest OS mapping for vmConfigInfo.guestId, with an empty type
        /// name when the guest is not in the mapping. The new spec is appended to the caller's list
        /// so later lookups see it.
        /// </summary>
        public static VirtualSCSIController GetScsiControllerDeviceKeyOrCreateWithDefaultKey(VirtualMachineConfigInfo vmConfigInfo, List<VirtualDeviceConfigSpec> configSpecs, int controllerNumber)
        {
            var vmScsiController = GetScsiControllerFromControllerNumber(vmConfigInfo, configSpecs, controllerNumber);
            if (vmScsiController != null)
            {
                return vmScsiController;
            }

            // The key is chosen before the new spec is added, so it only avoids keys already held
            // by pending controllers.
            var dummyKeyToUse = FindNextAvailableDummyDeviceKey(configSpecs);

            HypervisorGuestOSMapping guestOSMapping = VMConfigAdaptorVMWare.GetHypervisorGuestOperatingSystems();
            GuestOSMapping guest = guestOSMapping.GetByHypervisorOSId(vmConfigInfo.guestId);
            string scsiTypeName = (guest != null) ? guest.HypervisorScsiType : string.Empty;

            s_logger.Info($"SCSI Controller {controllerNumber} not found - creating {scsiTypeName} for guestId {vmConfigInfo.guestId}, " +
                $"with HypervisorOSId {guest?.HypervisorOSId}" +
                $" and IxdavanOSId {guest?.IxdavanOSId}");

            var virtualDeviceConfigSpec = CreateScsiAdapterConfigSpec(controllerNumber, dummyKeyToUse,
                VirtualSCSISharing.noSharing, scsiTypeName);
            configSpecs.Add(virtualDeviceConfigSpec);
            return (VirtualSCSIController)virtualDeviceConfigSpec.device;
        }

        /// <summary>
        /// Current devices come before pending specs, so an existing controller on the bus is
        /// preferred over a pending one.
        /// </summary>
        private static VirtualSCSIController GetScsiControllerFromControllerNumber(VirtualMachineConfigInfo vmConfigInfo, List<VirtualDeviceConfigSpec> configSpecs, int controllerNumber)
        {
            var allControllers = vmConfigInfo.hardware.device.OfType<VirtualSCSIController>()
                .Concat(configSpecs.Select(spec => spec.device).OfType<VirtualSCSIController>());

            return allControllers.FirstOrDefault(dev => dev.busNumber == controllerNumber);
        }

        /// <summary>
        /// Starts at -1 and steps down past keys held by pending SCSI controllers. Other pending
        /// device types are not consulted.
        /// </summary>
        private static int FindNextAvailableDummyDeviceKey(List<VirtualDeviceConfigSpec> configSpecs)
        {
            var allControllers = configSpecs.Select(spec => spec.device).OfType<VirtualSCSIController>();

            // see VM.reconfigVM API on vSphere SDK - deviceChange has a note for key value -
            // use negative, one per device
            //so we'll take a negative from -1 to whatever is needed
            var dummyKeyToUse = -1;

            // The whole list is rescanned after each step because keys are unordered. With pending
            // keys -2 and -1, the first pass moves to -2, the second moves to -3, and the third
            // finds nothing, so -3 is returned.
            bool keyFitsExistingController = true;
            while (keyFitsExistingController)
            {
                keyFitsExistingController = false;
                foreach (var controller in allControllers)
                {
                    if (controller.key == dummyKeyToUse)
                    {
                        keyFitsExistingController = true;
                        dummyKeyToUse--;
                        break;
                    }
                }
            }
            return dummyKeyToUse;
        }

        /// <summary>
        /// Builds an add spec for a controller of the named type with the given bus, key and
        /// sharing mode.
        /// </summary>
        private static VirtualDeviceConfigSpec CreateScsiAdapterConfigSpec(int bus, int deviceKeyToUse, VirtualSCSISharing sharing, string scsiTypeName)
        {
            VirtualSCSIController scsiAdapter = VMConfigAdaptorVMWare.CreateVirtualSCSIControllerByName(scsiTypeName);
            s_logger.Info($"Created SCSI controller of type {scsiAdapter.GetType().Name}");

            scsiAdapter.busNumber = bus;
            scsiAdapter.key = deviceKeyToUse;
            scsiAdapter.sharedBus = sharing;

            var desc = string.Format("new scsi controller, bus={0} deviceKeyToUse={1}", bus, deviceKeyToUse);
            // The label is required, because IsNvmeController and GetAvailableDiskUnitNumber both
            // read deviceInfo.label from controllers.
            scsiAdapter.deviceInfo = new Description { label = desc, summary = desc };

            var ret = new VirtualDeviceConfigSpec();
            ret.operation = VirtualDeviceConfigSpecOperation.add;
            ret.operationSpecified = true;
            ret.device = scsiAdapter;
            return ret;
        }

        /// <summary>
        /// Candidates are 0 to 15, with 7 never offered. Units used by current or pending devices
        /// on this controller are removed, and the lowest remaining unit is returned, or -1 when
        /// none is left. With units 0 and 1 taken it returns 2, and with 0 to 6 taken it returns 8.
        /// </summary>
        private static int GetAvailableDiskUnitNumber(VirtualMachineConfigInfo vmConfigInfo, List<VirtualDeviceConfigSpec> configSpecs, VirtualDevice scsiDevice)
        {
            var availableUnitNumbers = new SortedSet<int> { 0, 1, 2, 3, 4, 5, 6, 8, 9, 10, 11, 12, 13, 14, 15 };

            foreach (var virtualDevice in vmConfigInfo.hardware.device)
            {
                s_logger.Info("virtualDevice.controllerKey={0}, scsiDevice.key={1}, virtualDevice", virtualDevice.controllerKey, scsiDevice.key);

                if (virtualDevice.controllerKey == scsiDevice.key)
                {
                    availableUnitNumbers.Remove(virtualDevice.unitNumber);
                    s_logger.Info("Unit number {0} under SCSI device {1} is occupied by {2}",
                        virtualDevice.unitNumber, scsiDevice.deviceInfo.label, virtualDevice.deviceInfo.label);
                }
            }
            // add them also from the config specs so that they don't get taken over
            foreach (VirtualDeviceConfigSpec spec in configSpecs)
            {
                // Every pending spec counts here regardless of its operation, so a unit in a
                // pending remove spec is still treated as taken.
                if (spec.device.controllerKey == scsiDevice.key)
                {
                    availableUnitNumbers.Remove(spec.device.unitNumber);
                    s_logger.Info("Unit number {0} under SCSI device {1} will be occupied", spec.device.unitNumber, scsiDevice.deviceInfo.label);
                }
            }

            if (availableUnitNumbers.Count == 0)
            {
                s_logger.Info("No available unit numbers under SCSI device {0}", scsiDevice.deviceInfo.label);
                return -1;
            }

            // SortedSet keeps ascending order, so Min is the lowest free unit.
            var ret = availableUnitNumbers.Min();
            s_logger.Info("Found available unit number {0} in SCSI device {1}", ret, scsiDevice.deviceInfo.label);
            return ret;
        }
    }
}
