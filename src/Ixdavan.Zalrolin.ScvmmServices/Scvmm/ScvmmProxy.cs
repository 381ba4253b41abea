/*
 * Wraps one server connection so that most server calls run through Invoke. Invoke refuses work
 * after Dispose and rewraps other exceptions as ScvmmException, with a text naming the step.
 * Lookups go through GetVM, GetHost and GetDisk, which throw when nothing matches, so most public
 * methods fail on unknown identifiers instead of returning null. File sizes come from GetFileSize
 * on the server: they are treated as bytes, divided by 1024 for kilobytes, and a negative value is
 * read as a missing file. The mutable state is small: the disposed flag, the file repository that
 * ChangeVirtualMachineIpByScript needs set beforehand, and the agent service fields, which the
 * last initializer call overwrites.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Ixdavan.HyperVAgent.Service;
using Ixdavan.Infra.Log;
using Ixdavan.Stubs.Scvmm;
using Ixdavan.Zalrolin.Common.VirtualizationManager.Hypervisor;
using Ixdavan.Zalrolin.Common.VirtualizationManager.Intermediate;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.Configuration;
using Ixdavan.Zalrolin.Common.VirtualizationSettings;
using Ixdavan.Zalrolin.HypervisorServices.InitialReflectionContext;
using Ixdavan.Zalrolin.Platform.Infrastructure.IdentifierMapper;
using Ixdavan.Zalrolin.ScvmmServices.FileTransfer;
using Ixdavan.Zalrolin.ScvmmServices.Interfaces;
using Ixdavan.Zalrolin.ScvmmServices.Scvmm.Agent.Policies;
using ScvmmBasics.Scvmm.Microsoft.Hosting.VirtualMachineManagement.DataContracts;

namespace Ixdavan.Zalrolin.ScvmmServices.Scvmm
{
    /// <summary>
    /// Commands one SCVMM server through its SDK connection (here the stand-in server's). A
    /// MarshalByRefObject, so it can live in an AppDomain of its own and be called from others; every
    /// failure reaches the caller as an ScvmmException. VMs are identified by the server's VM id, hosts
    /// by their name, disks by their file path.
    /// </summary>
    public class ScvmmProxy : MarshalByRefObject, IScvmmProxy
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// CleanUpZalrolinTasks hands this prefix to CancelRunningTasks to pick out the product's
        /// tasks.
        /// </summary>
        private const string ProductTaskPrefix = "Zalrolin";
        /// <summary>
        /// These two status strings are both written by SetStatus and compared with VMInfo.Status
        /// by exact ordinal equality. Any other status, such as Saved or Paused, counts as neither
        /// on nor off.
        /// </summary>
        private const string Running = "Running";
        private const string PowerOff = "PowerOff";

        private readonly InMemoryScvmm m_scvmm;
        private readonly string m_webServerIp;
        private readonly int m_webServerPort;
        private readonly IIdentifierMapperManager m_identifierMapperManager;
        /// <summary>
        /// Set only by SetFileRepository. ChangeVirtualMachineIpByScript adds its package here, so
        /// this must be set before that call.
        /// </summary>
        private IFileRepository m_fileRepository;
        /// <summary>
        /// Written by SetAgentService from either initializer; a later call replaces an earlier
        /// one.
        /// </summary>
        private object m_agentService;
        private IHostScriptPolicy m_policy;
        private string m_appName;
        /// <summary>
        /// Read by Invoke and IsConnected. Once set it is never cleared, so a disposed proxy stays
        /// unusable.
        /// </summary>
        private bool m_disposed;

        /// <summary>
        /// The constructor AppDomainProxyCreator calls by reflection in the proxy's own AppDomain.
        /// </summary>
        public ScvmmProxy(string hostname, string username, string password, string domain, string webServerIp, int webServerPort)
            : this(new ScvmmSettings(hostname, username, password, domain), webServerIp, webServerPort, null)
        {
        }

        /// <summary>
        /// The mapper may be null, which is what the string-based constructor passes.
        /// </summary>
        public ScvmmProxy(ScvmmSettings settings, string webServerIp, int webServerPort, IIdentifierMapperManager identifierMapperManager)
        {
            Settings = settings;
            m_webServerIp = webServerIp;
            m_webServerPort = webServerPort;
            m_identifierMapperManager = identifierMapperManager;
            // A failed connect is rethrown as ScvmmException, carrying the settings text and the
            // original as inner exception, so callers see the same exception type as for later
            // failures.
            try
            {
                m_scvmm = ScvmmServer.Connect(settings.Hostname, settings.Username, settings.Password, settings.Domain);
            }
            catch (Exception e)
            {
                throw new ScvmmException(string.Format("Failed to connect to {0}: {1}", settings, e.Message), e);
            }

            s_logger.Info("Connected to {0} in AppDomain {1}", settings, AppDomain.CurrentDomain.Id);
        }

        public ScvmmSettings Settings { get; }

        /// <summary>
        /// Lives as long as its AppDomain.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            // A null lease means the remoting lease never expires, so callers in other AppDomains
            // keep a usable reference for the AppDomain's whole life.
            return null;
        }

        public void SetFileRepository(IFileRepository fileRepository)
        {
            m_fileRepository = fileRepository;
        }

        public void InitializeAgentWcfService(IHyperVWcfAgentService agentSiteService, IHostScriptPolicy policy, string appName = null)
        {
            SetAgentService(agentSiteService, policy, appName, "WCF");
        }

        public void InitializeAgentWebApiService(IHyperVWebApiAgentService agentSiteService, IHostScriptPolicy policy, string appName = null)
        {
            SetAgentService(agentSiteService, policy, appName, "Web API");
        }

        public void Start()
        {
            // Start only logs. Because the version is read through Invoke, it still throws when
            // the server cannot answer or the proxy is disposed.
            s_logger.Info("Started the proxy of {0} (SCVMM {1}), web server {2}:{3}", Settings, GetHypervisorVersion().Version, m_webServerIp, m_webServerPort);
        }

        public bool IsConnected()
        {
            try
            {
                // Reading the version is the liveness probe. A disposed proxy answers false
                // without contacting the server, and any exception is logged and turned into
                // false.
                return !m_disposed && m_scvmm.Version != null;
            }
            catch (Exception e)
            {
                s_logger.Warn(e, "{0} does not answer", Settings);
                return false;
            }
        }

        public void Dispose()
        {
            m_disposed = true;
            s_logger.Info("Disconnected from {0}", Settings);
        }

        public HypervisorVersion GetHypervisorVersion()
        {
            // Version.Parse throws on a version string it cannot parse, and Invoke turns that into
            // an ScvmmException naming this step.
            return Invoke("Reading the server version", () => new HypervisorVersion(Ixdavan.Zalrolin.Common.VirtualizationManager.HypervisorType.SCVMM, System.Version.Parse(m_scvmm.Version), "SCVMM " + m_scvmm.Version));
        }

        public string GetVCenterIP()
        {
            var host = new Uri("tcp://" + Settings.Hostname).Host;
            // First throws when the name resolves to no IPv4 address, and Invoke wraps that
            // failure. IPv6-only results are never returned.
            return Invoke("Resolving " + host, () => Dns.GetHostAddresses(host).First(a => a.AddressFamily == AddressFamily.InterNetwork).ToString());
        }

        public IEnumerable<HostReflection> GetAllHostReflections()
        {
            // Each host's name serves as its identifier. ToList materialises the query inside
            // Invoke, so a failure while enumerating is wrapped there too.
            return Invoke("Listing hosts", () => m_scvmm.GetHosts().Select(h => new HostReflection { Identifier = new HostIdentifier(h.Name), Name = h.Name }).ToList());
        }

        public IEnumerable<string> GetHostMacAddresses(HostIdentifier hostId)
        {
            // GetHost throws for a host the server does not manage. The MAC addresses are copied
            // into a new list.
            return GetHost(hostId).MacAddresses.ToList();
        }

        /// <summary>
        /// Null when the host has exactly one of the product's drivers, else what is wrong.
        /// </summary>
        public string VerifySingleDriver(HostIdentifier host)
        {
            var drivers = GetHost(host).Drivers;
            // For example, two drivers "a" and "b" give "Host h1 has 2 of the product's drivers:
            // a, b". Zero drivers also produces a message.
            return drivers.Length == 1 ? null : string.Format("Host {0} has {1} of the product's drivers: {2}", host.Id, drivers.Length, string.Join(", ", drivers));
        }

        public DatacenterFolderReflection GetHypervisorReflection(IInitialReflectionContext initialReflectionContext = null)
        {
            // Hosts are listed once and then used to filter the VMs, so the folder holds only VMs
            // placed on these hosts. The folder is named after the server hostname, and no
            // datacenter or context is passed.
            var hosts = GetAllHostReflections().ToList();
            return new DatacenterFolderReflection
            {
                Hosts = hosts,
                VmFolder = GetVmFolderReflection(new FolderIdentifier(Settings.Hostname), null, hosts, null)
            };
        }

        public VmFolderReflection GetVmFolderReflection(FolderIdentifier folderIdentifier, DatacenterIdentifier datacenterIdentifier, IEnumerable<HostReflection> hostReflections, VCenterInitialReflectionContext initialReflectionContext)
        {
            // Host names compare ignoring case, so a VM whose HostName differs from a host's Name
            // only in case still counts. VMs on hosts outside the set are left out.
            var hostNames = new HashSet<string>(hostReflections.Select(h => h.Name), StringComparer.OrdinalIgnoreCase);
            // Only the VM listing runs inside Invoke. The filtering and the conversion to
            // reflections run after it returns.
            return new VmFolderReflection
            {
                Identifier = folderIdentifier,
                VirtualMachines = Invoke("Listing VMs", () => m_scvmm.GetVMs()).Where(vm => hostNames.Contains(vm.HostName)).Select(ToReflection).ToList()
            };
        }

        public VmFolderReflection GetVmFolderReflection(FolderIdentifier folderIdentifier, DatacenterIdentifier datacenterIdentifier, VCenterInitialReflectionContext initialReflectionContext)
        {
            // This overload lists all hosts itself, which costs one more host query than passing
            // them in.
            return GetVmFolderReflection(folderIdentifier, datacenterIdentifier, GetAllHostReflections(), initialReflectionContext);
        }

        public VirtualMachineReflection GetVmReflection(VMIdentifier vmIdentifier)
        {
            return ToReflection(GetVM(vmIdentifier));
        }

        public VirtualMachineReflection GetVmReflectionSingleQuery(VMIdentifier vmIdentifier, FolderIdentifier parentFolder, Func<string, DatastoreIdentifier> datastoreNameToIdConvertor, string previousKnownGuestComputerName)
        {
            // parentFolder, the datastore converter and the previous guest name are all ignored.
            // This does a full lookup, the same as GetVmReflection.
            return GetVmReflection(vmIdentifier);
        }

        public Dictionary<VMIdentifier, List<VNicReflection>> GetNicReflectionsForAllVms()
        {
            // Covers every VM the server lists, whatever its host, keyed by each VM's ID.
            return Invoke("Listing VMs", () => m_scvmm.GetVMs()).ToDictionary(vm => new VMIdentifier(vm.ID), ToNicReflections);
        }

        public List<VNicReflection> GetVNicsReflections(VMIdentifier vmIdentifier)
        {
            return ToNicReflections(GetVM(vmIdentifier));
        }

        public void MarkVmForNetworkCollection(VMIdentifier vmIdentifier)
        {
            Invoke("Marking " + vmIdentifier.Id + " for network collection", () => m_scvmm.MarkForNetworkCollection(vmIdentifier.Id));
        }

        public bool IsVMExists(VMIdentifier vmIdentifier)
        {
            // Unlike GetVM, a missing VM gives false instead of throwing. A failed server call
            // still throws.
            return Invoke("Looking up " + vmIdentifier.Id, () => m_scvmm.GetVM(vmIdentifier.Id)) != null;
        }

        public string GetVMName(VMIdentifier vmIdentifier)
        {
            return GetVM(vmIdentifier).Name;
        }

        public HostIdentifier GetVMHost(VMIdentifier vm)
        {
            return new HostIdentifier(GetVM(vm).HostName);
        }

        public string GetIPAddress(VMIdentifier vmIdentifier)
        {
            return GetVM(vmIdentifier).IPAddress;
        }

        public GuestOperatingSystem GetVmGuestOs(VMIdentifier vmIdentifier)
        {
            return new GuestOperatingSystem { FullName = GetVM(vmIdentifier).OperatingSystem };
        }

        public bool IsHypervisorToolsInstalled(VMIdentifier vmIdentifier)
        {
            return GetVM(vmIdentifier).HasIntegrationServices;
        }

        public bool IsVMOn(VMIdentifier vmIdentifier)
        {
            return GetVM(vmIdentifier).Status == Running;
        }

        public bool IsVMOff(VMIdentifier vmIdentifier)
        {
            return GetVM(vmIdentifier).Status == PowerOff;
        }

        public bool IsVmSuspended(VMIdentifier vmIdentifier)
        {
            var status = GetVM(vmIdentifier).Status;
            // Both Saved and Paused count as suspended; any other status does not.
            return status == "Saved" || status == "Paused";
        }

        public void StartVM(VMIdentifier vmIdentifier)
        {
            // The VM's current state is not checked first. The status is simply set to Running.
            Invoke("Starting " + vmIdentifier.Id, () => m_scvmm.SetStatus(vmIdentifier.Id, Running, "Start virtual machine"));
        }

        /// <summary>
        /// Starts the VMs by ascending start order; each order's VMs after the previous order's.
        /// </summary>
        public void StartVMsWithOrder(IDictionary<VMIdentifier, IntermediateEntityStartOrder> startOrderPerVm)
        {
            // Example: A with order 2, and B and C with order 1. B and C start first, in
            // dictionary order, then A. Each StartVM call returns before the next begins.
            foreach (var group in startOrderPerVm.GroupBy(pair => pair.Value.Order).OrderBy(g => g.Key))
            {
                foreach (var pair in group)
                {
                    StartVM(pair.Key);
                }
            }
        }

        public void StopVM(VMIdentifier vmIdentifier)
        {
            Invoke("Stopping " + vmIdentifier.Id, () => m_scvmm.SetStatus(vmIdentifier.Id, PowerOff, "Stop virtual machine"));
        }

        public void ResetVM(VMIdentifier vmIdentifier)
        {
            // Reset is refused unless the VM is Running. The reset itself sets the status to
            // Running again, under a reset label.
            if (!IsVMOn(vmIdentifier))
            {
                throw new ScvmmException(string.Format("VM {0} is not running, so it can't be reset", vmIdentifier.Id));
            }
            Invoke("Resetting " + vmIdentifier.Id, () => m_scvmm.SetStatus(vmIdentifier.Id, Running, "Reset virtual machine"));
        }

        public void ShutdownVMs(IEnumerable<VMIdentifier> vms, TimeSpan timeout, TimeSpan interval)
        {
            ShutdownVMs(vms, timeout, interval, false);
        }

        /// <summary>
        /// Asks the guests with integration services to shut down, then waits for every VM to be off,
        /// checking each interval; when the timeout passes, stops the rest if forced, else fails.
        /// </summary>
        public void ShutdownVMs(IEnumerable<VMIdentifier> vms, TimeSpan timeout, TimeSpan interval, bool forceShutdown)
        {
            // VMs already off are dropped first, so they get no shutdown request and never count
            // as pending.
            var pending = vms.Where(vm => !IsVMOff(vm)).ToList();
            // Only guests with integration services are asked to shut down. The others stay
            // pending until the timeout, and are stopped only when forced.
            foreach (var vm in pending.Where(IsHypervisorToolsInstalled))
            {
                Invoke("Shutting down " + vm.Id, () => m_scvmm.SetStatus(vm.Id, PowerOff, "Shut down virtual machine"));
            }

            // The deadline is taken on the UTC clock, so local clock changes do not stretch or cut
            // the wait.
            var deadline = DateTime.UtcNow + timeout;
            // Each pass re-reads the status of every VM still pending. The loop ends as soon as
            // none is left or the deadline has passed. Example: a 60 s timeout with a 10 s
            // interval gives about seven checks, and the last sleep can run past the deadline by
            // up to one interval.
            while ((pending = pending.Where(vm => !IsVMOff(vm)).ToList()).Any() && DateTime.UtcNow < deadline)
            {
                Thread.Sleep(interval);
            }

            // An empty list means every VM reached PowerOff within the time.
            if (!pending.Any())
            {
                return;
            }
            if (!forceShutdown)
            {
                throw new ScvmmException(string.Format("VMs still running after {0}: {1}", timeout, string.Join(", ", pending.Select(vm => vm.Id))));
            }
            // Remaining VMs are stopped one by one. An exception on one propagates and leaves the
            // later ones untouched.
            pending.ForEach(StopVM);
        }

        public void SetAutoPowerOn(HostIdentifier hostIdentifier, VMIdentifier vmIdentifier)
        {
            // Host names compare ignoring case, as in GetHost. The host argument only confirms
            // where the VM is placed.
            if (!string.Equals(GetVM(vmIdentifier).HostName, hostIdentifier.Id, StringComparison.OrdinalIgnoreCase))
            {
                throw new ScvmmException(string.Format("VM {0} is not on host {1}", vmIdentifier.Id, hostIdentifier.Id));
            }
            Invoke("Setting auto start of " + vmIdentifier.Id, () => m_scvmm.SetAutoStart(vmIdentifier.Id, true));
        }

        public void RefreshVirtualMachine(VMIdentifier vmIdentifier)
        {
            Invoke("Refreshing " + vmIdentifier.Id, () => m_scvmm.Refresh(vmIdentifier.Id));
        }

        public void RenameVM(VMIdentifier vmId, string vmNewName)
        {
            Invoke("Renaming " + vmId.Id, () => m_scvmm.Rename(vmId.Id, vmNewName));
        }

        public void EnableVMDeletion(VMIdentifier vmIdentifier)
        {
            // SCVMM keeps no deletion lock on a VM; only its presence is checked.
            GetVM(vmIdentifier);
        }

        public void DestroyVM(VMIdentifier vmIdentifier, bool failIfVMDoesntExist)
        {
            // Existence is checked first so that a missing VM can be skipped when allowed. The
            // check and the removal are two separate server calls.
            if (!IsVMExists(vmIdentifier))
            {
                if (failIfVMDoesntExist)
                {
                    throw new ScvmmException(string.Format("VM {0} does not exist on {1}", vmIdentifier.Id, Settings.Hostname));
                }
                return;
            }
            Invoke("Removing " + vmIdentifier.Id, () => m_scvmm.RemoveVM(vmIdentifier.Id));
        }

        public void MoveVMIntoHost(HostIdentifier hostIdentifier, VMIdentifier vmIdentifier)
        {
            // The target host is passed to the server by name, with no prior GetHost check.
            Invoke("Migrating " + vmIdentifier.Id, () => m_scvmm.Migrate(vmIdentifier.Id, hostIdentifier.Id));
        }

        public void MoveVMIntoVApp(VAppIdentifier vAppIdentifier, VMIdentifier vmIdentifier)
        {
            KeepInPlace(vmIdentifier, "vApps");
        }

        public void MoveVMIntoResourcePool(ResourcePoolIdentifier resourcePoolIdentifier, VMIdentifier vmIdentifier)
        {
            KeepInPlace(vmIdentifier, "resource pools");
        }

        public void MoveVmIntoRootResourcePool(BaseComputeResourceIdentifier computeResourceIdentifier, VMIdentifier vmIdentifier)
        {
            KeepInPlace(vmIdentifier, "resource pools");
        }

        public FolderIdentifier GetOrCreateVmFolder(HostIdentifier hostIdentifier, string folderName, FolderIdentifier parentFolder = null)
        {
            GetHost(hostIdentifier);
            // Examples: no parent, host "h1" and folder "dr" give "h1\dr"; a parent "h1\dr" and
            // folder "x" give "h1\dr\x".
            return new FolderIdentifier((parentFolder?.Id ?? hostIdentifier.Id) + "\\" + folderName);
        }

        public VMIdentifier CreateVMFromTemplate(HostIdentifier hostIdentifier, string importedVMName, string sourceTemplateFilePath, string newVmName, string vmDestinationPath)
        {
            s_logger.Info("Creating {0} on {1} from {2} ({3})", newVmName, hostIdentifier.Id, sourceTemplateFilePath, importedVMName);
            // Trailing backslashes are trimmed from the destination before the file name is
            // appended; "D:\VMs\" and "app" give "D:\VMs\app.vhdx". The disk is always dynamic,
            // and importedVMName appears only in the log.
            return new VMIdentifier(Invoke("Creating " + newVmName, () => m_scvmm.NewVMFromTemplate(hostIdentifier.Id, sourceTemplateFilePath, newVmName, vmDestinationPath.TrimEnd('\\') + "\\" + newVmName + ".vhdx", true)));
        }

        public VMIdentifier CreateVmFromTemplate(HostIdentifier hostIdentifier, DatastoreIdentifier datastoreIdentifier, NetworkIdentifier[] networkIdentifiers, string pathToTemplateFile, FolderIdentifier folderIdentifier, string newVmName, bool isThinProvisioning, int timeoutMs = 0)
        {
            // Passes addManagedBy as false. The overload below does not use addManagedBy,
            // folderIdentifier or timeoutMs.
            return CreateVmFromTemplate(hostIdentifier, datastoreIdentifier, networkIdentifiers, pathToTemplateFile, folderIdentifier, newVmName, false, isThinProvisioning, timeoutMs);
        }

        public VMIdentifier CreateVmFromTemplate(HostIdentifier hostIdentifier, DatastoreIdentifier datastoreIdentifier, NetworkIdentifier[] networkIdentifiers, string pathToTemplateFile, FolderIdentifier folderIdentifier, string newVmName, bool addManagedBy, bool isThinProvisioning, int timeoutMs = 0)
        {
            // Each VM gets its own subfolder under the datastore path; "E:\Store" and "app" give
            // "E:\Store\app\app.vhdx".
            var diskPath = datastoreIdentifier.Id.TrimEnd('\\') + "\\" + newVmName + "\\" + newVmName + ".vhdx";
            var id = Invoke("Creating " + newVmName, () => m_scvmm.NewVMFromTemplate(hostIdentifier.Id, pathToTemplateFile, newVmName, diskPath, isThinProvisioning));
            // A null network list means no adapters are added. Each adapter is a separate call, so
            // a failure partway leaves the VM created with only the earlier adapters.
            foreach (var network in networkIdentifiers ?? new NetworkIdentifier[0])
            {
                Invoke("Adding a network adapter to " + newVmName, () => m_scvmm.AddNetworkAdapter(id, new VirtualNetworkAdapter { NetworkName = network.Id }));
            }
            return new VMIdentifier(id);
        }

        public VmVolumeData[] GetVMVolumes(VMIdentifier vmIdentifier)
        {
            return GetVM(vmIdentifier).Disks.Select(ToVolumeData).ToArray();
        }

        public VmVolumeDataExtended[] GetVMVolumesExtended(VMIdentifier vmIdentifier)
        {
            // Each disk's size is read from its file on the server and divided by 1024, with
            // truncation; for example, 1500 bytes gives 1.
            return GetVM(vmIdentifier).Disks.Select(d => new VmVolumeDataExtended
            {
                Disk = new SpecificDisk { Path = d.Path },
                DiskLocationParams = new DiskLocationParams(d.Bus, d.Lun),
                SizeInKb = m_scvmm.GetFileSize(d.Path) / 1024,
                IsThinProvisioned = d.IsDynamic
            }).ToArray();
        }

        public VmVolumeData GetVMVolumeDataForSpecificDisk(VMIdentifier vmIdentifier, SpecificDisk specificDisk)
        {
            return ToVolumeData(GetDisk(vmIdentifier, specificDisk));
        }

        public VMVolumeInfo GetVolumeInfo(VMIdentifier vmIdentifier, SpecificDisk volume)
        {
            var disk = GetDisk(vmIdentifier, volume);
            return new VMVolumeInfo { DiskLocationParams = new DiskLocationParams(disk.Bus, disk.Lun) };
        }

        public long GetDiskSizeInKB(VMIdentifier vmIdentifier, SpecificDisk disk)
        {
            return m_scvmm.GetFileSize(GetDisk(vmIdentifier, disk).Path) / 1024;
        }

        public long GetFileSizeInBytes(SpecificDisk disk)
        {
            var size = Invoke("Reading the size of " + disk.Path, () => m_scvmm.GetFileSize(disk.Path));
            if (size < 0)
            {
                throw new ScvmmException(string.Format("No file {0}", disk.Path));
            }
            return size;
        }

        public SpecificDisk GetSpecificDisk(VMIdentifier vmIdentifier, DiskLocationParams diskLocationParams)
        {
            return GetSpecificDiskOrDefault(vmIdentifier, diskLocationParams) ?? throw new ScvmmException(string.Format("VM {0} has no disk at {1}", vmIdentifier.Id, diskLocationParams));
        }

        public SpecificDisk GetSpecificDiskOrDefault(VMIdentifier vmIdentifier, DiskLocationParams diskLocationParams)
        {
            // The controller maps to Bus and the unit to Lun, and the first matching disk wins.
            var disk = GetVM(vmIdentifier).Disks.FirstOrDefault(d => d.Bus == diskLocationParams.Controller && d.Lun == diskLocationParams.UnitNumber);
            return disk == null ? null : new SpecificDisk { Path = disk.Path };
        }

        public SpecificDisk GetSpecificDisk(VMIdentifier vmIdentifier, DiskAttachmentInfo daInfo)
        {
            return GetSpecificDisk(vmIdentifier, new DiskLocationParams(daInfo.ControllerNumber, daInfo.UnitNumber));
        }

        public SpecificDisk GetSpecificDiskOrDefault(VMIdentifier vmIdentifier, DiskAttachmentInfo daInfo)
        {
            return GetSpecificDiskOrDefault(vmIdentifier, new DiskLocationParams(daInfo.ControllerNumber, daInfo.UnitNumber));
        }

        /// <summary>
        /// Attaches the disk at the first free unit of controller 0.
        /// </summary>
        public VmVolumeData AttachDisk(VMIdentifier vmIdentifier, SpecificDisk diskPath, long sizeInLb = 0)
        {
            // Only units on controller 0 are considered. Example: units 0, 1 and 3 in use give
            // unit 2.
            var used = new HashSet<uint>(GetVM(vmIdentifier).Disks.Where(d => d.Bus == 0).Select(d => d.Lun));
            uint unit = 0;
            while (used.Contains(unit))
            {
                unit++;
            }
            // The size passes through unchanged to Attach, which multiplies it by 1024.
            return AttachDisk(vmIdentifier, diskPath, new DiskAttachmentInfo { ControllerNumber = 0, UnitNumber = unit }, sizeInLb);
        }

        public VmVolumeData AttachDisk(VMIdentifier vmIdentifier, SpecificDisk diskPath, DiskAttachmentInfo diskAttachmentInfo, long sizeInLb = 0)
        {
            return Attach(vmIdentifier, diskPath, diskAttachmentInfo, sizeInLb, false);
        }

        public VmVolumeData CreateDisk(VMIdentifier vmIdentifier, SpecificDisk disk, long sizeInKb, bool thinProvisioned)
        {
            // Refuses to overwrite: if a file already exists at the path, this throws before
            // anything is attached.
            RequireNoFile(disk);
            var data = AttachDisk(vmIdentifier, disk, sizeInKb);
            // Although the thin flag does not reach the attach, with it set the result is re-read
            // from the VM's disks instead of built from the requested drive.
            return thinProvisioned ? GetVMVolumeDataForSpecificDisk(vmIdentifier, disk) : data;
        }

        public VmVolumeData CreateDisk(VMIdentifier vmIdentifier, SpecificDisk disk, DiskAttachmentInfo diskAttachmentInfo, long sizeInKb, bool thinProvisioned)
        {
            RequireNoFile(disk);
            return Attach(vmIdentifier, disk, diskAttachmentInfo, sizeInKb, thinProvisioned);
        }

        public VMVolumeInfo CreateDiskOnDevice(VMIdentifier vmIdentifier, SpecificDisk disk, DiskAttachmentInfo diskAttachmentInfo, string deviceName, LunIdentifier lunIdentifier, long sizeInKb)
        {
            s_logger.Info("Creating disk {0} of {1} on device {2} ({3})", disk.Path, vmIdentifier.Id, deviceName, lunIdentifier?.Id);
            // The disk is created as non-dynamic.
            CreateDisk(vmIdentifier, disk, diskAttachmentInfo, sizeInKb, false);
            return new VMVolumeInfo { DiskLocationParams = new DiskLocationParams(diskAttachmentInfo.ControllerNumber, diskAttachmentInfo.UnitNumber) };
        }

        public SpecificDisk MoveVolume(SpecificDisk sourceVolume, SpecificDisk targetVolume, DatacenterIdentifier datacenter)
        {
            // Returns the target as given; the moved file is not checked afterwards.
            Invoke("Moving " + sourceVolume.Path, () => m_scvmm.MoveFile(sourceVolume.Path, targetVolume.Path));
            return targetVolume;
        }

        public SpecificDisk MoveVolume(HostIdentifier hostIdentifier, SpecificDisk sourceVolume, SpecificDisk targetVolume, DatacenterIdentifier datacenter)
        {
            // The host only has to exist; the move itself does not use it.
            GetHost(hostIdentifier);
            return MoveVolume(sourceVolume, targetVolume, datacenter);
        }

        /// <summary>
        /// Like MoveVolume, but a source that is gone is no failure: the target is returned when it is
        /// there (an earlier move), else null.
        /// </summary>
        public SpecificDisk MoveVolumeLenient(SpecificDisk sourceVolume, SpecificDisk targetVolume, DatacenterIdentifier datacenter)
        {
            // A negative size means the source file is missing, so no move is attempted.
            if (m_scvmm.GetFileSize(sourceVolume.Path) < 0)
            {
                s_logger.Warn("{0} is gone; {1} {2}", sourceVolume.Path, targetVolume.Path, m_scvmm.GetFileSize(targetVolume.Path) < 0 ? "is missing too" : "is there");
                return m_scvmm.GetFileSize(targetVolume.Path) < 0 ? null : targetVolume;
            }
            return MoveVolume(sourceVolume, targetVolume, datacenter);
        }

        public SpecificDisk MoveVolumeLenient(HostIdentifier hostIdentifier, SpecificDisk sourceVolume, SpecificDisk targetVolume, DatacenterIdentifier datacenter)
        {
            GetHost(hostIdentifier);
            return MoveVolumeLenient(sourceVolume, targetVolume, datacenter);
        }

        /// <summary>
        /// Offers the package in the file repository and runs it on the VM's host; fails when the
        /// server's job does not complete.
        /// </summary>
        public void ChangeVirtualMachineIpByScript(VMIdentifier vmIdentifier, string changeIpPackageFile)
        {
            var fileName = System.IO.Path.GetFileName(changeIpPackageFile);
            // The package is offered under its bare file name, which is the name the script run
            // refers to. Example: "C:\pkg\ip.zip" is offered as "ip.zip", and a later package with
            // the same name replaces it.
            m_fileRepository.AddFile(fileName, changeIpPackageFile);
            // GetVM runs inside the lambda. Its own ScvmmException passes through Invoke
            // unchanged, while a failure of the script call is wrapped.
            var task = Invoke("Running " + fileName, () => m_scvmm.RunScript(GetVM(vmIdentifier).HostName, fileName));
            // Any status other than exactly "Completed" counts as a failure.
            if (task.Status != "Completed")
            {
                throw new ScvmmException(string.Format("Changing the IP of {0} ended {1}", vmIdentifier.Id, task.Status));
            }
        }

        /// <summary>
        /// Cancels the product's jobs still running on the server; gives how many.
        /// </summary>
        public int CleanUpZalrolinTasks()
        {
            return Invoke("Cleaning up jobs", () => m_scvmm.CancelRunningTasks(ProductTaskPrefix));
        }

        private void SetAgentService(object agentSiteService, IHostScriptPolicy policy, string appName, string kind)
        {
            // Both initializers share these fields, so the later call replaces the service, policy
            // and application name set by the earlier one.
            m_agentService = agentSiteService;
            m_policy = policy;
            m_appName = appName;
            s_logger.Info("Agent site service ({0}) of {1} set for {2}", kind, Settings, appName ?? "the site");
        }

        private VmVolumeData Attach(VMIdentifier vmIdentifier, SpecificDisk disk, DiskAttachmentInfo attachment, long sizeInKb, bool isDynamic)
        {
            var drive = new VirtualDiskDrive { Path = disk.Path, Bus = attachment.ControllerNumber, Lun = attachment.UnitNumber, IsDynamic = isDynamic };
            // Converts kilobytes to bytes; for example, 1024 gives 1048576. A size of 0 stays 0.
            Invoke("Attaching " + disk.Path, () => m_scvmm.AttachDisk(vmIdentifier.Id, drive, sizeInKb * 1024));
            // The result describes the requested drive, and its size is read from the file after
            // the attach.
            return ToVolumeData(drive);
        }

        private void RequireNoFile(SpecificDisk disk)
        {
            // A zero-length file still counts as existing; only a negative size means absent.
            if (m_scvmm.GetFileSize(disk.Path) >= 0)
            {
                throw new ScvmmException(string.Format("Disk file {0} already exists", disk.Path));
            }
        }

        private void KeepInPlace(VMIdentifier vmIdentifier, string containers)
        {
            // A missing VM throws. Otherwise nothing on the server changes.
            GetVM(vmIdentifier);
            s_logger.Info("SCVMM has no {0}; VM {1} stays where it is", containers, vmIdentifier.Id);
        }

        private VmVolumeData ToVolumeData(VirtualDiskDrive disk)
        {
            return new VmVolumeData
            {
                Disk = new SpecificDisk { Path = disk.Path },
                DiskLocationParams = new DiskLocationParams(disk.Bus, disk.Lun),
                SizeInKb = m_scvmm.GetFileSize(disk.Path) / 1024
            };
        }

        /// <summary>
        /// The reflection carries only the VM's ID and each disk's controller and unit; names,
        /// paths and sizes are left out.
        /// </summary>
        private static VirtualMachineReflection ToReflection(VMInfo vm)
        {
            return new VirtualMachineReflection
            {
                Identifier = new VMIdentifier(vm.ID),
                Volumes = vm.Disks.Select(d => new VMVolumeReflection { VMVolumeInfo = new VMVolumeInfo { DiskLocationParams = new DiskLocationParams(d.Bus, d.Lun) } }).ToList()
            };
        }

        private static List<VNicReflection> ToNicReflections(VMInfo vm)
        {
            return vm.NetworkAdapters.Select(n => new VNicReflection { MacAddress = n.MacAddress, NetworkName = n.NetworkName }).ToList();
        }

        private VirtualDiskDrive GetDisk(VMIdentifier vmIdentifier, SpecificDisk disk)
        {
            // Paths compare ignoring case, and the first match wins.
            return GetVM(vmIdentifier).Disks.FirstOrDefault(d => string.Equals(d.Path, disk.Path, StringComparison.OrdinalIgnoreCase))
                   ?? throw new ScvmmException(string.Format("VM {0} has no disk {1}", vmIdentifier.Id, disk.Path));
        }

        private VMInfo GetVM(VMIdentifier vmIdentifier)
        {
            // A null from the server becomes an exception here. IsVMExists is the form that
            // answers false instead.
            return Invoke("Looking up " + vmIdentifier.Id, () => m_scvmm.GetVM(vmIdentifier.Id))
                   ?? throw new ScvmmException(string.Format("VM {0} does not exist on {1}", vmIdentifier.Id, Settings.Hostname));
        }

        private ScvmmHost GetHost(HostIdentifier hostIdentifier)
        {
            // Lists all hosts on every call and matches the name ignoring case.
            return Invoke("Listing hosts", () => m_scvmm.GetHosts()).FirstOrDefault(h => string.Equals(h.Name, hostIdentifier.Id, StringComparison.OrdinalIgnoreCase))
                   ?? throw new ScvmmException(string.Format("Host {0} is not managed by {1}", hostIdentifier.Id, Settings.Hostname));
        }

        private T Invoke<T>(string what, Func<T> call)
        {
            // Checked only before the call starts, so a Dispose during a running call does not
            // stop it.
            if (m_disposed)
            {
                throw new ScvmmException(string.Format("{0}: the proxy of {1} is disposed", what, Settings));
            }

            // The filter lets an ScvmmException raised inside the call, such as one from GetVM,
            // pass unchanged, so it is not wrapped twice. Any other exception becomes one carrying
            // the step text, the server hostname and the original as inner exception.
            try
            {
                return call();
            }
            catch (Exception e) when (!(e is ScvmmException))
            {
                throw new ScvmmException(string.Format("{0} on {1} failed: {2}", what, Settings.Hostname, e.Message), e);
            }
        }

        private void Invoke(string what, Action call)
        {
            // The action is adapted to the function form so that both share the disposed check and
            // the wrapping; the returned true is discarded.
            Invoke(what, () =>
            {
                call();
                return true;
            });
        }
    }
}
