/*
 * Creates, changes and removes VMs, resource pools and vApps through Basics against the fixture's
 * vCenter process in dc1. It also deploys OVF packages through an upload lease and reads a disk's
 * active regions. Each test instance gets a unique temporary directory for generated OVF files and
 * downloads, and Dispose deletes it. WriteOvf writes a disk file next to a descriptor whose
 * declared size can differ from the bytes written; this is how a short upload is provoked. VMs
 * created here stay in the shared process unless a test deletes them.
 */
using System;
using System.IO;
using System.Linq;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using VCenterConnectionLayer;
using Vim25Api;
using Xunit;

namespace Ixdavan.Tests
{
    [Collection("Tweaks")]
    public class VCenterVmLifecycleTests : IClassFixture<VCenterStandInProcess>, IDisposable
    {
        private readonly VCenterStandInProcess m_vcenter;
        private readonly BasicsConnector m_connector;
        private readonly Basics m_basics;
        private readonly ManagedObjectReference m_dc;
        private readonly ManagedObjectReference m_vmFolder;
        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, so each test instance writes to a
        /// directory of its own.
        /// </summary>
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "vmlife-" + Guid.NewGuid().ToString("N"));

        public VCenterVmLifecycleTests(VCenterStandInProcess vcenter)
        {
            m_vcenter = vcenter;
            m_connector = vcenter.Connect();
            m_basics = new Basics(vcenter.Host, m_connector);
            m_dc = m_basics.GetDataCenterMor("dc1");
            m_vmFolder = m_basics.GetDataCenterVMFolerMor(m_dc);
            Directory.CreateDirectory(m_dir);
        }

        /// <summary>
        /// xUnit builds a new instance per test and calls Dispose after each one, so the directory
        /// is removed recursively after every test.
        /// </summary>
        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        [Fact]
        public void VmIsCreatedReconfiguredPoweredOnSnapshottedClonedAndDeleted()
        {
            ManagedObjectReference cluster = m_basics.GetClusters(m_dc)[0];
            ManagedObjectReference datastore = m_basics.GetDatastoreMor(m_dc, "ds-shared");
            // The read-back below expects this call to give 2 CPUs and 4096 MB of memory, with the
            // VM placed on host-14.
            m_basics.CreateVM(cluster, datastore, "life01", 2048, 4096, 2, VirtualSCSISharing.noSharing, m_vmFolder);
            ManagedObjectReference vm = m_basics.GetVmMorInFolder(m_vmFolder, "life01");
            VirtualMachineConfigInfo config = m_basics.GetVmConfigInfo(vm);
            Assert.Equal(new[] { 2, 4096 }, new[] { config.hardware.numCPU, config.hardware.memoryMB });
            Assert.Equal("host-14", m_basics.GetVmHost(vm).Value);

            m_basics.DiskCreate(vm, "[ds-shared] life01/data.vmdk", 1024 * 1024, true, false, VolumeMode.@virtual);
            VirtualDisk[] disks = m_basics.GetVmConfigInfo(vm).hardware.device.OfType<VirtualDisk>().ToArray();
            // The order of the disks is checked: the VM's own disk first, then the added one,
            // which must sit at unit 1.
            Assert.Equal(new[] { "[ds-shared] life01/life01.vmdk", "[ds-shared] life01/data.vmdk" }, disks.Select(d => ((VirtualDeviceFileBackingInfo)d.backing).fileName));
            Assert.Equal(1, disks[1].unitNumber);
            m_basics.SetNumberOfCpus(vm, 4);
            Assert.Equal(4, m_basics.GetVmConfigInfo(vm).hardware.numCPU);

            m_basics.VMPowerOn(vm);
            Assert.True(m_basics.IsVmPoweredOn(vm));
            Assert.Equal(VirtualMachinePowerState.poweredOn, m_basics.GetRuntimeInfoForVM(vm).powerState);
            ManagedObjectReference snapshot = m_basics.CreateSnapshot(vm, "before", 60);
            Assert.Equal(snapshot.Value, m_basics.GetDynamicProperty<VirtualMachineSnapshotInfo>(vm, "snapshot").currentSnapshot.Value);

            // The clone is expected to be powered off even though its source is running. Its disk
            // paths move into the clone's own folder.
            ManagedObjectReference clone = m_basics.CloneVM(vm, "life01-copy", 60);
            Assert.Equal("life01-copy", m_basics.GetObjectName(clone));
            Assert.True(m_basics.IsVmPoweredOff(clone));
            Assert.Equal("[ds-shared] life01-copy/data.vmdk", ((VirtualDeviceFileBackingInfo)m_basics.GetVmConfigInfo(clone).hardware.device.OfType<VirtualDisk>().Last().backing).fileName);

            // The clone is deleted before its source, and afterwards neither name may remain in
            // the folder.
            m_basics.DeleteVM(clone, true);
            m_basics.DeleteVM(vm, true);
            Assert.False(m_basics.IsVmExistsInFolder(m_vmFolder, "life01-copy"));
            Assert.False(m_basics.IsVmExistsInFolder(m_vmFolder, "life01"));
        }

        [Fact]
        public void ResourcePoolAndVAppAreCreatedPoweredAndDestroyed()
        {
            ManagedObjectReference cluster = m_basics.GetClusters(m_dc)[0];
            ManagedObjectReference host = m_basics.GetHostMor(m_dc, "esx2.lab.local");
            // The pool is created under the cluster's root pool. The vApp created inside it must
            // be its only child.
            ManagedObjectReference pool = m_basics.CreateEmptyResourcePool(m_basics.GetClusterResourcePool(cluster), "rp-life");
            ManagedObjectReference vApp = m_basics.CreateEmptyVApp(pool, "app-life", m_vmFolder);
            Assert.Equal(new[] { vApp.Value }, m_basics.GetVAppsAndResourcePoolsInsideResourcePool(pool).Select(p => p.Value));

            m_basics.CreateVM(cluster, m_basics.GetDatastoreMor(m_dc, "ds-shared"), "app-template", 1024, 1024, 1, VirtualSCSISharing.noSharing, m_vmFolder);
            ManagedObjectReference template = m_basics.GetVmMorInFolder(m_vmFolder, "app-template");
            VirtualMachineConfigInfo config = m_basics.GetVmConfigInfo(template);
            // The template's config is reused under a new name to create a VM inside the vApp on
            // esx2.
            config.name = "app-vm";
            ManagedObjectReference vm = m_basics.CreateVMFromConfigInVApp(config, host, vApp);
            Assert.Equal(new[] { vm.Value }, m_basics.GetVMsInsideVApp(vApp).Select(v => v.Value));

            m_basics.VAppPowerOn(vApp);
            Assert.True(m_basics.IsVmPoweredOn(vm));
            // Once the vApp is on, powering it on is no longer enabled, and destroying it must
            // fail until it is powered off.
            Assert.False(m_basics.IsVAppPowerOnEnabled(vApp));
            Assert.Throws<VMwareFaultException>(() => m_basics.DestroyVApp(vApp));
            m_basics.VAppPowerOff(vApp);
            m_basics.DestroyVApp(vApp);
            Assert.False(m_basics.IsVAppExists(m_dc, "app-life"));

            m_basics.MoveIntoResourcePool(pool, template);
            Assert.Equal(pool.Value, m_basics.GetVMResourcePool(template).Value);
            m_basics.DestroyResourcePool(pool);
            // When the pool is destroyed, the template that was moved into it is expected to fall
            // back to resgroup-11.
            Assert.Equal("resgroup-11", m_basics.GetVMResourcePool(template).Value);
        }

        [Fact]
        public void OvfWithOneDiskIsDeployedThroughTheLease()
        {
            // i × 7 truncated to a byte gives a repeating non-zero pattern (i = 37 gives 259,
            // stored as 3). The byte comparison after download therefore shows the content arrived
            // in order.
            byte[] disk = Enumerable.Range(0, 300000).Select(i => (byte)(i * 7)).ToArray();
            string ovf = WriteOvf("ovf01", disk, disk.Length);
            ManagedObjectReference host = m_basics.GetHostMor(m_dc, "esx1.lab.local");
            ManagedObjectReference vm = m_basics.DeployOvf(host, m_basics.GetDatastoreMor(m_dc, "ds-local"), m_basics.GetClusters(m_dc)[0], null, ovf, m_vmFolder, "ovf01", 60000);

            Assert.Equal("ovf01", m_basics.GetObjectName(vm));
            VirtualMachineConfigInfo config = m_basics.GetVmConfigInfo(vm);
            Assert.Equal(2, config.hardware.numCPU);
            VirtualDisk vmdk = config.hardware.device.OfType<VirtualDisk>().Single();
            // The descriptor declares 8 units of 2^30 bytes, and 8 × 2^30 / 1024 = 8 × 1024 × 1024
            // KB, whatever size of file was uploaded.
            Assert.Equal(8 * 1024 * 1024, vmdk.capacityInKB);
            string path = ((VirtualDeviceFileBackingInfo)vmdk.backing).fileName;
            Assert.Equal("[ds-local] ovf01/ovf01.vmdk", path);
            // The stored disk is downloaded from the datastore into the temporary directory so it
            // can be compared byte for byte.
            m_basics.GetFile(m_dc, m_basics.GetDatastoreMor(m_dc, "ds-local"), "/ovf01/ovf01.vmdk", Path.Combine(m_dir, "stored.vmdk"));
            Assert.Equal(disk, File.ReadAllBytes(Path.Combine(m_dir, "stored.vmdk")));
        }

        [Fact]
        public void ActiveRegionsOfADiskAreWhereItsDataIs()
        {
            byte[] disk = new byte[128 * 1024];
            disk[5] = 1;
            // Byte 5 and bytes 65536 through 66535 are non-zero. The expected regions are 0+512
            // and 65536+1024, which covers 65536 through 66559; these are the two 512-byte blocks
            // that the second range touches.
            Enumerable.Range(65536, 1000).ToList().ForEach(i => disk[i] = 7);
            ManagedObjectReference vm = m_basics.DeployOvf(m_basics.GetHostMor(m_dc, "esx1.lab.local"), m_basics.GetDatastoreMor(m_dc, "ds-local"),
                m_basics.GetClusters(m_dc)[0], null, WriteOvf("cbt01", disk, disk.Length), m_vmFolder, "cbt01", 60000);

            DiskChangeInfo regions = m_basics.GetVmActiveRegions(vm).Values.Single();
            Assert.Equal(new[] { "0+512", "65536+1024" }, regions.changedArea.Select(a => a.start + "+" + a.length));
            // The length is the declared capacity, 8L << 30 = 8589934592 bytes, not the 128 KB
            // uploaded.
            Assert.Equal(8L << 30, regions.length);
            // Reading active regions must leave change tracking off and no snapshot behind.
            Assert.False(m_basics.GetVmConfigInfo(vm).changeTrackingEnabled);
            Assert.Null(m_basics.GetDynamicPropertyOrNull<VirtualMachineSnapshotInfo>(vm, "snapshot"));

            // Disabling QueryChangedDiskAreas on this VM makes the read fail. The checks after it
            // expect the same leftovers-free state even on failure.
            m_connector.DisableMethods(new[] { vm }, new[] { new DisabledMethodRequest { method = "QueryChangedDiskAreas" } }, "test", false);
            Assert.ThrowsAny<Exception>(() => m_basics.GetVmActiveRegions(vm));
            Assert.False(m_basics.GetVmConfigInfo(vm).changeTrackingEnabled);
            Assert.Null(m_basics.GetDynamicPropertyOrNull<VirtualMachineSnapshotInfo>(vm, "snapshot"));
        }

        [Fact]
        public void UploadCutShortAbortsTheLeaseAndDropsTheVm()
        {
            byte[] disk = new byte[4096];
            // Only 4096 bytes are written but 65536 are declared, so the upload ends short.
            // DeployOvf must throw and leave no VM named ovf02.
            string ovf = WriteOvf("ovf02", disk, 65536);
            ManagedObjectReference host = m_basics.GetHostMor(m_dc, "esx1.lab.local");

            Assert.Throws<VMBasicsException>(() => m_basics.DeployOvf(host, m_basics.GetDatastoreMor(m_dc, "ds-local"), m_basics.GetClusters(m_dc)[0], null, ovf, m_vmFolder, "ovf02", 60000));
            Assert.False(m_basics.IsVmExistsInFolder(m_vmFolder, "ovf02"));
        }

        [Fact]
        public void FailedTaskAndInvalidPowerStateBecomeTheirExceptions()
        {
            var web01 = new ManagedObjectReference { type = "VirtualMachine", Value = "vm-31" };
            var db01 = new ManagedObjectReference { type = "VirtualMachine", Value = "vm-32" };
            ManagedObjectReference protectedFolder = m_basics.GetVmParentFolder(web01, true);

            Assert.Throws<VMBasicsVMAlreadyExistsException>(() => m_basics.CloneVM(web01, "web01", 60));
            // The failed clone is taken to be the newest entry in the TaskManager's recentTask
            // list. It must be in the error state with a DuplicateName fault, and web01 must still
            // exist only once.
            TaskInfo failed = m_basics.GetTaskInfo(m_connector.GetDynamicProperty<ManagedObjectReference[]>(new ManagedObjectReference { type = "TaskManager", Value = "TaskManager" }, "recentTask").Last());
            Assert.Equal(TaskInfoState.error, failed.state);
            Assert.IsType<DuplicateName>(failed.error.fault);
            Assert.Single(m_basics.GetVMs(m_dc), v => m_basics.GetObjectName(v) == "web01");
            Assert.Equal("group-v21", protectedFolder.Value);

            // web01 is running and db01 is powered off, so hardware upgrade and suspend each fail
            // with VMBasicsInvalidPowerException, and web01 stays powered on.
            Assert.Throws<VMBasicsInvalidPowerException>(() => m_basics.UpgradeVmHw(web01));
            Assert.Throws<VMBasicsInvalidPowerException>(() => m_basics.VMSuspend(db01));
            Assert.True(m_basics.IsVmPoweredOn(web01));
        }

        /// <summary>
        /// An OVF descriptor with one VM (2 CPUs, 1 GB, an LSI Logic controller and one 8 GB disk) whose disk file
        /// holds the bytes given, its size given as <paramref name="declaredSize"/>.
        /// </summary>
        private string WriteOvf(string name, byte[] disk, long declaredSize)
        {
            // The disk file is written next to the descriptor because the descriptor refers to it
            // by a relative href; declaredSize goes into ovf:size unchanged.
            File.WriteAllBytes(Path.Combine(m_dir, name + "-disk1.vmdk"), disk);
            string path = Path.Combine(m_dir, name + ".ovf");
            File.WriteAllText(path, $@"<?xml version=""1.0"" encoding=""UTF-8""?>
<Envelope xmlns=""http://schemas.dmtf.org/ovf/envelope/1"" xmlns:ovf=""http://schemas.dmtf.org/ovf/envelope/1""
  xmlns:rasd=""http://schemas.dmtf.org/wbem/wscim/1/cim-schema/2/CIM_ResourceAllocationSettingData"">
  <References><File ovf:id=""file1"" ovf:href=""{name}-disk1.vmdk"" ovf:size=""{declaredSize}""/></References>
  <DiskSection><Info>Disks</Info><Disk ovf:diskId=""vmdisk1"" ovf:fileRef=""file1"" ovf:capacity=""8"" ovf:capacityAllocationUnits=""byte * 2^30""/></DiskSection>
  <VirtualSystem ovf:id=""{name}""><Info>A VM</Info><Name>{name}</Name>
    <VirtualHardwareSection><Info>Hardware</Info>
      <Item><rasd:InstanceID>1</rasd:InstanceID><rasd:ResourceType>3</rasd:ResourceType><rasd:VirtualQuantity>2</rasd:VirtualQuantity></Item>
      <Item><rasd:InstanceID>2</rasd:InstanceID><rasd:ResourceType>4</rasd:ResourceType><rasd:VirtualQuantity>1024</rasd:VirtualQuantity></Item>
      <Item><rasd:InstanceID>3</rasd:InstanceID><rasd:ResourceType>6</rasd:ResourceType><rasd:ResourceSubType>lsilogic</rasd:ResourceSubType><rasd:Address>0</rasd:Address></Item>
      <Item><rasd:InstanceID>4</rasd:InstanceID><rasd:ResourceType>17</rasd:ResourceType><rasd:HostResource>ovf:/disk/vmdisk1</rasd:HostResource><rasd:Parent>3</rasd:Parent><rasd:AddressOnParent>0</rasd:AddressOnParent></Item>
    </VirtualHardwareSection>
  </VirtualSystem>
</Envelope>");
            return path;
        }
    }
}
