/*
 * Wraps a vCenter SOAP session behind one partial class whose methods forward to the
 * IBasicsConnector given to the constructor. They read managed object properties by name and turn
 * nulls, SOAP faults and API-version limits into log entries, exceptions or fallback values. The
 * constructor reads tweak settings to size two concurrency limiters, copies the connector's URL,
 * fills a table from SDK fault types to exception types, and builds a VimSoapService over the same
 * connector. Connect stores the credentials and opens the connector's session, which
 * TestConnectivity and IsCurrentSessionActive probe later. VM and host lookups share one pattern:
 * fetch a property, report through Error when it is missing, and log ManagedObjectNotFoundFault
 * specially.
 */
using Vim25Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Net;
using System.Collections.Concurrent;
using System.Security.Cryptography.X509Certificates;
using System.Diagnostics;
using Ixdavan.Infra.Diagnostics.Tracing;
using Vim25Api.Sms;
using Ixdavan.Infra.Log;
using VCenterSoapSDK.Factory;
using Ixdavan.Infra.Concurrency.Utils;
using Ixdavan.Infra;
using System.Collections;

namespace VCenterConnectionLayer
{
    /// <summary>
    /// Basic vCenter layer. Implements some VC concepts without getting in to details of shadow creating or disks/resource manipulation.
    /// </summary>
    public partial class Basics : IBasics, IVimSoapBasics, IStorageBasics, IFileGuestOsBasics, IProcessGuestOsBasics, IVCStatisticsFetcher
    {
        /// <summary>
        /// Pairs an SDK fault type with the exception type that stands for it here; the four
        /// entries are added in the constructor and are not changed afterwards in this class.
        /// </summary>
        private IDictionary<Type, Type> FaultsTypesToExceptionsTypesMap { get; set; }

        /// <summary>
        /// Size in megabytes, so 1024 is one gigabyte.
        /// </summary>
        private const int c_vmCreateMinimalVolumeSizeMB = 1024; // from VCenter
        /// <summary>
        /// Shared prefix for the plugin keys below; it is internal, so other classes in the
        /// assembly can use it.
        /// </summary>
        internal const string c_pluginKey = "com.ixdavan.plugin";
        private const string c_pluginServerType = "com.vmware.vim.viClientScripts";
        private const string c_pluginLabel = "com.ixdavan.plugin.label";
        private const string c_pluginSummary = "com.ixdavan.plugin.summary";
        // Fabulous got rid of the plugin localization. If you define labels in the localization table (the first setServerLabel parameter contains "." in writePluginExtensionLocalizationData) you cannot change it afterwards.
        // <plugin label format>#<server type>#<extension key>#<server name>, for example: text://com.vmware.vim.viClientScripts#com.ixdavan.plugin#Ixdavan+Vendor+Provider
        private const string c_pluginServerLabel = c_pluginKey + ".server." + c_pluginServerType + ".label";
        /// <summary>
        /// Built like c_pluginServerLabel: the plugin key, then ".server.", the server type and
        /// ".summary", so the two keys differ only in their last segment.
        /// </summary>
        private const string c_pluginServerSummary = c_pluginKey + ".server." + c_pluginServerType + ".summary";

        /// <summary>
        /// Managed object type name used where entity references must be filtered or matched by
        /// type.
        /// </summary>
        internal const string c_entityVirtualMachineType = "VirtualMachine";
        private const string c_pluginName = "Ixdavan Replication Plugin";
        private const string c_pluginDescription = "Manages data protection using Ixdavan Virtual Replication";

        /// <summary>
        /// Error codes reported when a VIB install runs on a stateless host or leaves the host
        /// unchanged; callers compare failure codes against these strings.
        /// </summary>
        private const string c_vibInstallationOnStatelessHostErrorCode = "83";
        private const string c_vibInstallationUnchangedHostErrorCode = "82";
        /// <summary>
        /// Key under which a task description is stored or looked up.
        /// </summary>
        private const string c_taskDescrKey = "descr_key";

        /// <summary>
        /// Read once from the connector in the constructor and never reassigned, so it keeps the
        /// URL the connector reported at construction time.
        /// </summary>
        private readonly string m_url;
        /// <summary>
        /// Set at the start of the user-name Connect, before the connector call, so it keeps the
        /// last credentials passed in even when that connection fails; the cookie overload leaves
        /// it unchanged.
        /// </summary>
        private NetworkCredential m_networkCredentials;
        private readonly ZTweaksRepository m_tweaksRepository;
        private readonly IBasicsConnector m_basicsConnector;
        /// <summary>
        /// Caps how many file moves may run at once; the limit comes from
        /// ZalrolinMoveFileMaxConcurrency and is fixed for the life of this instance.
        /// </summary>
        private readonly ConcurrencyLimiter m_moveFileConcurrencyLimiter;
        /// <summary>
        /// Caps how many datastore searches may run at once, sized from
        /// ZalrolinSearchDatastoreMaxConcurrency.
        /// </summary>
        private readonly ConcurrencyLimiter m_searchDatastoreConcurrencyLimiter;
        /// <summary>
        /// Built in the constructor over the same connector, so SOAP calls made through it use the
        /// same connection as the property reads in this class.
        /// </summary>
        private IVimSoapService m_vimSoapService;

        // This cache is keyed by the hosts mor value and valued by the list of disabled nic names
        private readonly ConcurrentDictionary<string, List<string>> m_disabledVMotionHostNics = new ConcurrentDictionary<string, List<string>>();

        private readonly object m_patchManagerLock = new object();
        private readonly object m_makeDirectoryLock = new object();

        /// <summary>
        /// Maps a managed object type to the properties to fetch for it; here only a Folder's name
        /// is requested.
        /// </summary>
        private readonly Dictionary<string, string[]> m_folderTypeFilter = new Dictionary<string, string[]>() { { "Folder", new string[] { "name" } } };

        /// <summary>
        /// Reads the tweaks first, because both limiters are sized from them; casting each tweak to
        /// int fixes its value once, and later tweak changes do not resize the limiters.
        /// </summary>
        public Basics(string vcenterHostName, IBasicsConnector basicsConnector)
        {
            m_tweaksRepository = Tweaks.Get<ZTweaksRepository>();
            m_moveFileConcurrencyLimiter = new ConcurrencyLimiter((int)m_tweaksRepository.ZalrolinMoveFileMaxConcurrency);
            m_searchDatastoreConcurrencyLimiter = new ConcurrencyLimiter((int)m_tweaksRepository.ZalrolinSearchDatastoreMaxConcurrency);
            m_basicsConnector = basicsConnector;
            m_url = m_basicsConnector.VimUrl;

            // Each SDK fault type may appear only once, since Dictionary.Add throws on a duplicate
            // key.
            FaultsTypesToExceptionsTypesMap = new Dictionary<Type, Type>();
            FaultsTypesToExceptionsTypesMap.Add(typeof(Vim25Api.InvalidPowerState), typeof(VMBasicsInvalidPowerException));
            FaultsTypesToExceptionsTypesMap.Add(typeof(Vim25Api.FileNotFound), typeof(VMBasicsFileNotFoundException));
            FaultsTypesToExceptionsTypesMap.Add(typeof(Vim25Api.DuplicateName), typeof(VMBasicsVMAlreadyExistsException));
            FaultsTypesToExceptionsTypesMap.Add(typeof(Vim25Api.HostNotConnected), typeof(VMBasicsHostNotConnectedException));

            SDKCommandFactory sdkCommandFactory = new SDKCommandFactory();
            m_vimSoapService = new VimSoapService(sdkCommandFactory, basicsConnector);
        }

        #region [ IBasics ]

        /// <summary>
        /// Checks the session first and returns false at once when it is not active; the
        /// policy-service probe can only log, never change the result.
        /// </summary>
        public bool TestConnectivity(ManagedObjectReference propertyCollectorMoref)
        {
            if (!IsCurrentSessionActive(propertyCollectorMoref))
            {
                return false;
            }

            // only testing original PbmService since this is our direct connection to VC
            if (m_basicsConnector.PbmExist) 
            {
                // Any failure of the policy-service probe is logged at Debug level and swallowed,
                // so an unreachable policy service still leaves TestConnectivity returning true.
                try
                {
                    var isPbmConnected = m_basicsConnector.PbmTestConnectivity();
                    s_logger.Info($"Pbm is connected = {isPbmConnected}", nameof(TestConnectivity));
                }
                catch (Exception e)
                {
                    s_logger.Debug(e, "Fail to validate pbm connectivity", nameof(TestConnectivity));
                    // don't fail, just log it
                }
            }

            return true;
        }

        /// <summary>
        /// Reads the currentSession property through the given property collector; a null session
        /// or any exception while reading it gives false, and an exception is logged as an error.
        /// </summary>
        public bool IsCurrentSessionActive(ManagedObjectReference propCol)
        {
            try
            {
                var userSession = m_basicsConnector.GetDynamicProperty<UserSession>("currentSession", propCol);
                if (userSession == null)
                {
                    s_logger.Info("Session is null - returning false", nameof(IsCurrentSessionActive));
                    return false;
                }
                // The server's answer is logged for diagnostics.
                bool isSessionActiveOnServer = m_basicsConnector.SessionIsActive(userSession.key, userSession.userName);
                s_logger.Info("SessionIsActive == {0}", new object[] { isSessionActiveOnServer }, nameof(IsCurrentSessionActive));
                return true;
            }
            catch (Exception e)
            {
                s_logger.Error(e, "Exception checking if session is active. Returning false.", nameof(IsCurrentSessionActive));
                return false;
            }
        }

        /// <summary>
        /// Passes a null property collector, so the connector chooses which collector to read
        /// currentSession from.
        /// </summary>
        public UserSession GetCurrentUserSession()
        {
            return m_basicsConnector.GetDynamicProperty<UserSession>("currentSession", null);
        }

        public ManagedObjectReference OvfManager
        {
            get
            {
                return m_basicsConnector.OvfManager;
            }
        }

        /// <summary>
        /// Wraps any failure in VMBasicsConnectionException except the two authentication
        /// exceptions, which are rethrown unchanged so callers can tell bad credentials apart from
        /// other connection faults.
        /// </summary>
        public void Connect(string userName, string password)
        {
            s_logger.Info("Connecting to vCenter...", nameof(Connect));

            m_networkCredentials = new NetworkCredential(userName, password);

            try
            {
                m_basicsConnector.Connect(userName, password);
                s_logger.Info("Connected", nameof(Connect));
            }
            catch (VMBasicsConnectionNotAuthenticatedException)
            {
                throw;
            }
            catch (VMBasicsInvalidCredentialsException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new VMBasicsConnectionException("connection to vCenter failed", ex);
            }
        }

        /// <summary>
        /// Unlike the credential overload, every failure here is wrapped in
        /// VMBasicsConnectionException, including authentication faults.
        /// </summary>
        public void Connect(Cookie cookie)
        {
            s_logger.Info("Connecting to vCenter...", nameof(Connect));

            try
            {
                m_basicsConnector.Connect(cookie);
                s_logger.Info("Connected", nameof(Connect));
            }
            catch (Exception ex)
            {
                throw new VMBasicsConnectionException("connection to vCenter failed", ex);
            }
        }

        /// <summary>
        /// The failure is logged and then wrapped; "Disconnected" is logged only when the connector
        /// call returns normally.
        /// </summary>
        public void Disconnect()
        {
            s_logger.Info("Disconnecting from vCenter...", nameof(Disconnect));

            try
            {
                m_basicsConnector.Disconnect();
            }
            catch (Exception e)
            {
                s_logger.Error(e, "disconnection from vCenter failed", nameof(Disconnect));
                throw new VMBasicsConnectionException("disconnection from vCenter failed", e);
            }

            s_logger.Info("Disconnected", nameof(Disconnect));
        }

        /// <summary>
        /// Searches with a null starting reference for a descendant of type Datacenter with the
        /// given name; when none is found it logs and throws VMBasicsDatacenterNotFoundException
        /// instead of returning null.
        /// </summary>
        public ManagedObjectReference GetDataCenterMor(string datacenterName)
        {
            ManagedObjectReference datacenterMor = m_basicsConnector.GetDecendentMoRef(null, "Datacenter", datacenterName);
            if (datacenterMor == null)
            {
                string logMessage = string.Format("Datacenter {0} not found", datacenterName);
                s_logger.Error(logMessage, nameof(GetDataCenterMor));
                throw new VMBasicsDatacenterNotFoundException(logMessage);
            }

            return datacenterMor;
        }

        /// <summary>
        /// Same lookup as the clash check below, limited to virtual machines by onlyVms.
        /// </summary>
        public ManagedObjectReference GetVmMorInFolder(ManagedObjectReference folderMor, string vmName)
        {
            return GetObjectInFolder(folderMor, vmName, onlyVms: true);
        }

        public bool IsVmExistsInFolder(ManagedObjectReference folderMor, string vmName)
        {
            return DoesClashingNameExistInFolder(folderMor, vmName, onlyVms: true);
        }

        /// <summary>
        /// A name that reads as null gives false, and so does ManagedObjectNotFoundFault when the
        /// reference points at a deleted object; any other SOAP fault propagates.
        /// </summary>
        public bool IsNamedObjectExists(ManagedObjectReference obj)
        {
            try
            {
                return (m_basicsConnector.GetDynamicProperty<string>(obj, "name") != null);
            }
            catch (SoapException e)
            {
                if (SoapExceptionUtils.IsSoapExceptionOfType(e, "ManagedObjectNotFoundFault"))
                {
                    return false;
                }
                else
                {
                    throw;
                }
            }
        }

        public string GetObjectName(ManagedObjectReference mor)
        {
            s_logger.Info("Retrieving name for {0}", new object[] { mor.Value }, "GetObjectName");
            string name = m_basicsConnector.GetDynamicProperty<string>(mor, "name");
            s_logger.Info("Returning {0}", new object[] { name }, "GetObjectName");
            return name;
        }

        public Dictionary<string, object> GetObjectProperties(ManagedObjectReference mor, string[] properties)
        {
            return m_basicsConnector.GetObjectProperties(mor, properties);
        }

        /// <summary>
        /// Builds a slash path of folder names ending in the datacenter name, stopping below the
        /// root. Example: root, then folder A, then datacenter D gives "D", then "A/D"; when the
        /// iterator is A, its parent is the root, whose parent is null, so the method returns "A/D"
        /// and the root's name is never added.
        /// </summary>
        private string GetDataCenterNameWithAncestors(ManagedObjectReference datacenterMor)
        {
            // get the Datastores folder, we want it to get the full path to the datastore from the root folder, instead of just relative to the root datacenter folder
            string ret = GetObjectName(datacenterMor);
            ManagedObjectReference iterator = datacenterMor;
            s_logger.Info("Getting owning datacenter folder for {0} ({1})", new object[] { iterator.Value, iterator.type }, nameof(GetDataCenterNameWithAncestors));
            while (true)
            {
                // A datacenter or folder without a parent means the walk never reached the root,
                // which is treated as an error.
                ManagedObjectReference parentMor = GetParentMor(iterator);
                if (parentMor == null)
                {
                    throw new VMBasicsException("Datacenter folder parent must not be null");
                }

                ManagedObjectReference parentOfParentMor = GetParentMor(parentMor);
                s_logger.Info("Iterator is now {0} ({1})", new object[] { iterator.Value, iterator.type }, nameof(GetDataCenterNameWithAncestors));
                if (parentOfParentMor == null)
                {
                    return ret;
                }
                ret = GetObjectName(parentMor) + "/" + ret;
                iterator = parentMor;
            }
        }

        public string GetDatastoreName(ManagedObjectReference datastoreMor)
        {
            return GetObjectName(datastoreMor);
        }

        /// <summary>
        /// For VMFS the uuid comes straight from the datastore info. For other datastores the
        /// host's mounted volumes are scanned for one whose name equals the datastore name, and the
        /// last segment of its mount path is returned; with no match the result is null.
        /// </summary>
        public string GetDatastoreUuid(ManagedObjectReference hostMor, ManagedObjectReference datastoreMor)
        {
            // Since VMFS by design don't have uuid, API stops returning the uuid. So get the same ID from the mountInfo.
            var info = m_basicsConnector.GetDynamicProperty<DatastoreInfo>(datastoreMor, "info");
            if (info is VmfsDatastoreInfo)
            {
                return (info as VmfsDatastoreInfo).vmfs.uuid;
            }

            string datastoreName = GetDatastoreName(datastoreMor);
            HostConfigManager hostConfigManager = m_basicsConnector.GetDynamicProperty<HostConfigManager>(hostMor, "configManager");
            HostFileSystemVolumeInfo hostFileSystemVolumeInfo = m_basicsConnector.GetDynamicProperty<HostFileSystemVolumeInfo>(hostConfigManager.storageSystem, "fileSystemVolumeInfo");
            foreach (HostFileSystemMountInfo mountInfo in hostFileSystemVolumeInfo.mountInfo)
            {
                // The match is exact and case-sensitive, and the first mounted volume with that
                // name wins.
                if (  mountInfo.volume.name.Equals(datastoreName) )
                {
                    return System.IO.Path.GetFileName(mountInfo.mountInfo.path);
                }
            }
            return null;
        }

        public string GetDatastoreUrl(ManagedObjectReference datastoreMor)
        {
            var info = m_basicsConnector.GetDynamicProperty<DatastoreInfo>(datastoreMor, "info");
            return info.url;
        }

        /// <summary>
        /// When the server leaves the capability unspecified, creation is assumed to be supported;
        /// only an explicit false returns false.
        /// </summary>
        public bool IsTopLevelDirectoryCreateSupported(ManagedObjectReference datastoreMor)
        {
            var capability = m_basicsConnector.GetDynamicProperty<DatastoreCapability>(datastoreMor, "capability");
            return (!capability.topLevelDirectoryCreateSupportedSpecified || capability.topLevelDirectoryCreateSupported);
        }

        /// <summary>
        /// Any exception from creation is logged and turned into false with a null out value;
        /// callers read false as "the folder already exists", so no exception reaches them.
        /// </summary>
        public bool TryCreateTopLevelDirectory(ManagedObjectReference dsMor, string topLevelDirectory, out string topLevelDirName)
        {
            s_logger.Info("Creating-or-Getting directory {0} on datastore {1} with datastore namespace manager", new object[] { topLevelDirectory, dsMor }, nameof(TryCreateTopLevelDirectory));
            try
            {
                topLevelDirName = CreateTopLevelDirectory(dsMor, topLevelDirectory);
                return true;
            }
            catch (Exception e)
            {
                s_logger.Error(e, $"Create step of TryCreateTopLevelDirectory failed with error: {e.Message}. Considering folder exists", nameof(TryCreateTopLevelDirectory));
                topLevelDirName = null;
                return false;
            }
        }

        /// <summary>
        /// Returns only the text after the last '/', so a returned path "a/b/dir" gives "dir"; a
        /// path with no '/' is returned whole.
        /// </summary>
        public string CreateTopLevelDirectory(ManagedObjectReference datastoreMor, string topLevelDirectory)
        {
            s_logger.Info("Creating top level directory {0} on datastore {1} with datastore namespace manager", new object[] { topLevelDirectory, datastoreMor }, nameof(CreateTopLevelDirectory));
            var fullPath = m_basicsConnector.CreateDirectory(datastoreMor, topLevelDirectory, null);
            s_logger.Info("Created top level directory {0}", new object[] { fullPath }, nameof(CreateTopLevelDirectory));
            return fullPath.Split('/').Last();
        }

        /// <summary>
        /// Resolves the owning datacenter first, because the connector deletes by datacenter and
        /// path rather than by datastore.
        /// </summary>
        public void DeleteTopLevelDirectory(ManagedObjectReference datastoreMor, string topLevelDirectory)
        {
            try
            {
                var datacenterMor = GetOwningDatacenterForObject(datastoreMor);
                s_logger.Info("Deleting top level directory {0} on datastore {1} with datastore namespace manager", new object[] { topLevelDirectory, datastoreMor }, nameof(DeleteTopLevelDirectory));

                m_basicsConnector.DeleteDirectory(datacenterMor, topLevelDirectory);
            }
            catch (Exception e)
            {
                // Failures from the lookup or the delete are reported through Error and not
                // rethrown from here.
                Error(e, "failed to delete top level directory {0}", topLevelDirectory);
            }
        }

        private string GetVmName(ManagedObjectReference vmMor)
        {
            return GetVmConfigInfo(vmMor).name;
        }

        #endregion

        /// <summary>
        /// Gets the MoRef for a specified datastore
        /// </summary>
        /// <param name="datacenterMor">The MoR of the datacenter which to search in</param>
        ///  <param name="datastoreName"></param>
        /// <returns>MoRef of the datastore</returns>
        public ManagedObjectReference GetDatastoreMor(ManagedObjectReference datacenterMor, string datastoreName)
        {
            // Fetches summaries for every datastore in the datacenter and returns the first whose
            // name matches exactly; a null summary map or no match gives null.
            var datastoreSummaries = GetDatastoresSummary(datacenterMor);
            return datastoreSummaries?.Keys.FirstOrDefault(mor => datastoreSummaries[mor].name.Equals(datastoreName));
        }

        #region [ IGeneralAdvBasics ]

        /// <summary>
        /// A non-empty ForcedServerIdentifier tweak overrides the server's own GUID. If it cannot
        /// be parsed the error is logged, guid stays Guid.Empty, and the server's GUID is used.
        /// </summary>
        public Guid GetServerGuid()
        {
            string forcedServerIdentifierStr = (string)m_tweaksRepository.ForcedServerIdentifier;

            Guid guid = Guid.Empty;
            if (!string.IsNullOrEmpty(forcedServerIdentifierStr))
            {
                if (!Guid.TryParse(forcedServerIdentifierStr, out guid)) {
                    s_logger.Error("tweak t_forcedServerIdentifier set {0}, but can't be parsed to guid", new object[] { forcedServerIdentifierStr }, nameof(GetServerGuid));
                }
            }

            // Also catches a tweak that parses to the all-zero GUID, which falls back to the
            // server's GUID as well.
            if (guid == Guid.Empty) {
                guid = m_basicsConnector.GetGuid();
            }

            return guid;
        }

        public bool IsApiVersion40()
        {
            return m_basicsConnector.IsApiVersion40();
        }

        public bool IsApiVersionGreaterThan5X()
        {
            return m_basicsConnector.IsApiVersionGreaterThan5X();
        }

        /// <summary>
        /// Only the first returned option value is used; an empty result or a value that is not a
        /// string gives the fixed text "&lt;Undefined&gt;" instead of an exception.
        /// </summary>
        public string GetServerName()
        {
            OptionValue[] instanceNameOptionValue = m_basicsConnector.QueryOptions("VirtualCenter.InstanceName");
            if (instanceNameOptionValue.Length == 0)
            {
                s_logger.Info("Could not retrieve VirtualCenter.InstanceName", nameof(GetServerName));
                return "<Undefined>";
            }

            string instanceName = instanceNameOptionValue[0].value as string;
            if (instanceName == null)
            {
                s_logger.Info("Type of VirtualCenter.InstanceName is not string. It is {0}", new object[] { instanceNameOptionValue[0].value.GetType() }, nameof(GetServerName));
                return "<Undefined>";
            }

            return instanceName;
        }

        public string GetServerVersion()
        {
            return m_basicsConnector.GetServerVersion();
        }

        public string GetServerBuildNumber()
        {
            return m_basicsConnector.GetServerBuildNumber();
        }

        public string GetServerVersionFullName()
        {
            return m_basicsConnector.GetServerVersionFullName();
        }
        #endregion

        #region [ IVMAdvGetInfoOperation ]

        /// <summary>
        /// A null config, which happens while a VM is being created or changed, becomes
        /// GetVmInfoDuringChangeException so callers can retry.
        /// </summary>
        public VirtualMachineConfigInfo GetVmConfigInfo(ManagedObjectReference vmMor)
        {
            try
            {
                var managedObject = m_basicsConnector.GetDynamicProperty<VirtualMachineConfigInfo>(vmMor, "config");
                if (managedObject == null)
                {
                    s_logger.Warn("Virtual Machine '{0}' Config Info not found", new object[] { vmMor.Value }, nameof(GetVmConfigInfo));
                    throw new GetVmInfoDuringChangeException("Failed to get VM config info " + vmMor.Value);
                }
                else
                {
                    return managedObject;
                }
            }
            catch (SoapException e)
            {
                // A missing VM is reported at warning level with its reference value; every SOAP
                // exception, this fault included, is then rethrown as is with its stack intact.
                if (SoapExceptionUtils.IsSoapExceptionOfType(e, "ManagedObjectNotFoundFault"))
                {
                    Error(LogLevel.Warning, e, "Virtual Machine {0} doesn't exist", vmMor.Value);
                }
                throw;
            }
        }

        /// <summary>
        /// Reads config for all references in one batched call instead of one request per VM.
        /// </summary>
        public IEnumerable<VirtualMachineConfigInfo> GetMultipleVmsConfigInfo(IEnumerable<ManagedObjectReference> vmMors)
        {
            var configInfos = m_basicsConnector.GetDynamicPropertyForMultipleObjectsAsList<VirtualMachineConfigInfo>(vmMors, "config", false);
            return configInfos;
        }

        public IEnumerable<VirtualMachineFileLayoutEx> GetMultipleVmsLayoutEx(IEnumerable<ManagedObjectReference> vmMors)
        {
            var virtualMachinesLayoutEx = m_basicsConnector.GetDynamicPropertyForMultipleObjectsAsList<VirtualMachineFileLayoutEx>(vmMors, "layoutEx", false);
            return virtualMachinesLayoutEx;
        }

        /// <summary>
        /// Reports a missing VM through Error before reading config; a VM that exists but has no
        /// config yet gives false.
        /// </summary>
        public bool IsVMConfigInfoReady(ManagedObjectReference vmMor)
        {
            if (!IsNamedObjectExists(vmMor))
            {
                Error("Virtual Machine {0} doesn't exist", vmMor.Value);
            }

            return (m_basicsConnector.GetDynamicProperty<VirtualMachineConfigInfo>(vmMor, "config") != null);
        }

        /// <summary>
        /// Returns the UUID and the instanceUUID of an inventory virtual machine.
        /// </summary>
        public Ixdavan.Zalrolin.Common.VMUuids GetVmUuids(ManagedObjectReference vmMor)
        {
            var vmConfigInfo = GetVmConfigInfo(vmMor);
            return VCenterConnectionLayer.Basics.GetVmUuidsWithoutQueries(vmConfigInfo);
        }

        /// <summary>
        /// Returns the UUID and the instanceUUID of an inventory virtual machine based on the VirtualMachineConfigInfo
        /// </summary>
        /// <param name="vmConfigInfo">The config info of the virtual machine</param>
        /// <returns>A VMUuids class containing both virtual machine ubiquitous unique identifiers</returns>
        public static Ixdavan.Zalrolin.Common.VMUuids GetVmUuidsWithoutQueries(VirtualMachineConfigInfo vmConfigInfo)
            {
                // Some VMs report null uuids which are probably vCenter bugs.
                if (string.IsNullOrEmpty(vmConfigInfo.uuid))
                {
                throw new VmUuidIsNullException("Received null or empty uuid");
                }
                if (string.IsNullOrEmpty(vmConfigInfo.instanceUuid))
                {
                throw new VmInstanceUuidIsNullException("Received null or empty instanceUuid");
                }
                return new Ixdavan.Zalrolin.Common.VMUuids(NormalizeUuid(vmConfigInfo.uuid), NormalizeUuid(vmConfigInfo.instanceUuid));
            }

        /// <summary>
        /// Returns the layoutEx properties of an inventory virtual machine.
        /// </summary>
        public VirtualMachineFileLayoutEx GetVmLayoutEx(ManagedObjectReference vmMor)
        {
            try
            {
                // Same pattern as GetVmConfigInfo: a null layoutEx becomes
                // GetVmInfoDuringChangeException, and ManagedObjectNotFoundFault is reported
                // before the rethrow.
                var vmFileLayoutEx = m_basicsConnector.GetDynamicProperty<VirtualMachineFileLayoutEx>(vmMor, "layoutEx");
                if (vmFileLayoutEx == null)
                {
                    s_logger.Error("Virtual Machine '{0}' LayeoutEx not found", new object[] { vmMor.Value }, nameof(GetVmLayoutEx));
                    throw new GetVmInfoDuringChangeException("Failed to get VM LayeoutEx " + vmMor.Value);
                }
                else
                {
                    return vmFileLayoutEx;
                }
            }
            catch (SoapException e)
            {
                if (SoapExceptionUtils.IsSoapExceptionOfType(e, "ManagedObjectNotFoundFault"))
                {
                    Error("Virtual Machine {0} doesn't exist e={1}", vmMor.Value, e);
                }

                throw;
            }
        }

        /// <summary>
        /// Expects 32 hex characters after the dashes are removed. The regex puts a space after
        /// every two word characters and TrimEnd drops the last one, giving 16 pairs in 47
        /// characters; 47 / 2 = 23, which is the space between pair 8 and pair 9.
        /// </summary>
        public static string NormalizeUuid(string uuid)
        {
            // Remove all '-'
            uuid = uuid.Replace("-", "");

            // Split into two sized pieces. 0F25B7D1A7583281-1C00442814F7102E => 0F 25 B7 D1 A7 58 32 81 1C 00 44 28 14 F7 10 2E
            uuid = new Regex("(\\w\\w)").Replace(uuid, "$1 ").TrimEnd();

            // Add a '-' in the middle. 0F 25 B7 D1 A7 58 32 81 1C 00 44 28 14 F7 10 2E => 0F 25 B7 D1 A7 58 32 81-1C 00 44 28 14 F7 10 2E
            int lengthOfString = uuid.Length;
            // Drops the character at index 23, the space, and puts '-' there; any other input
            // length moves the dash somewhere else.
            uuid = uuid.Substring(0, lengthOfString / 2) + "-" + uuid.Substring(lengthOfString / 2 + 1);

            return uuid;
        }
        #endregion

        #region [ IVMAdvGetPropertyOperation ]

        /// <summary>
        /// A missing summary goes to Error; whatever Error does, the value read is what is
        /// returned.
        /// </summary>
        public VirtualMachineSummary GetVmSummary(ManagedObjectReference vmMor)
        {
            var managedObject = m_basicsConnector.GetDynamicProperty<VirtualMachineSummary>(vmMor, "summary");
            if (managedObject == null)
            {
                Error("Virtual Machine '{0}' summery not found", vmMor.Value);
            }

            return managedObject;
        }

        /// <summary>
        /// Same pattern as GetVmSummary for the guest property.
        /// </summary>
        public GuestInfo GetVmGuestInfo(ManagedObjectReference vmMor)
        {
            var managedObject = m_basicsConnector.GetDynamicProperty<GuestInfo>(vmMor, "guest");
            if (managedObject == null)
            {
                Error("Virtual Machine '{0}' Guest Info not found", vmMor.Value);
            }

            return managedObject;
        }
        #endregion

        #region [ IVMAdvActionOperation ]

        /// <summary>
        /// Enables a VM's API methods. Requires permission of vSphere 4.1. Tested with vSphere 4.1 and 5.5.
        /// </summary>
        public void EnableVmMethod(ManagedObjectReference vmMor, string[] methodNames)
        {
            // Method enable and disable are not available on 4.0, so the call is skipped with a
            // warning rather than sent to the server.
            if (IsApiVersion40())
            {
                s_logger.Warn("EnableVmMethod cannot run on VC 4.0 or lower", nameof(EnableVmMethod));
                return;
            }

            try
            {
                // One call for one VM; the source string tags these changes so they can be found
                // as this product's own.
                m_basicsConnector.EnableMethods(new ManagedObjectReference[] { vmMor }, methodNames, "Ixdavan Source");
            }
            catch (VMwareFaultException e)
            {
                // VMware faults go to HandleVMwareFault with the method list in the message; any
                // other exception goes to Error.
                HandleVMwareFault("Failed enable (" + Ixdavan.Infra.Utils.ListAsString(methodNames) + ") on vm " + vmMor.Value, e);
            }
            catch (Exception e)
            {
                Error(e, "Failed enable ({0}) on vm {1}", Ixdavan.Infra.Utils.ListAsString(methodNames), vmMor.Value);
            }
        }

        /// <summary>
        /// Disables a VM's API methods. Requires permission of vSphere 4.1. Tested with vSphere 4.1 and 5.5.
        /// </summary>
        public void DisableVmMethod(ManagedObjectReference vmMor, string[] methodNames)
        {
            if (IsApiVersion40())
            {
                s_logger.Warn("DisableVmMethod cannot run on VC 4.0 or lower", nameof(DisableVmMethod));
                return;
            }

            try
            {
                // One request per method name, each with the same fixed reason id; an empty name
                // array sends an empty request list.
                var disabledMethodRequestsList = new List<DisabledMethodRequest>();
                    foreach (var methodName in methodNames)
                    {
                    var disabledMethodRequest = new DisabledMethodRequest();
                    disabledMethodRequest.method = methodName;
                    disabledMethodRequest.reasonId = "Ixdavan Reason";
                    disabledMethodRequestsList.Add(disabledMethodRequest);
                    }
                    m_basicsConnector.DisableMethods(new ManagedObjectReference[] { vmMor }, disabledMethodRequestsList.ToArray(), "Ixdavan Source", false);
            }
            catch (VMwareFaultException e)
            {
                HandleVMwareFault("Failed disable (" + Ixdavan.Infra.Utils.ListAsString(methodNames) + ") on vm " + vmMor.Value, e);
            }
            catch (Exception e)
            {
                Error(e, "Failed disable ({0}) on vm {1}", Ixdavan.Infra.Utils.ListAsString(methodNames), vmMor.Value);
            }
        }
        #endregion

        #region [ IHostAdvBasics ]

        public string GetHostProductLineId(ManagedObjectReference host)
        {
            var hostConfigInfo = GetHostConfigInfo(host);
            s_logger.Info("Host {0} product line ID is {1}", new object[] { host.Value, hostConfigInfo.product.productLineId }, nameof(GetHostProductLineId));
            return hostConfigInfo.product.productLineId;
        }

        public string GetHostVersion(ManagedObjectReference host)
        {
            var hostConfigInfo = GetHostConfigInfo(host);
            s_logger.Info("Host {0} version is {1}", new object[] { host.Value, hostConfigInfo.product.version }, nameof(GetHostVersion));
            return hostConfigInfo.product.version;
        }

        /// <summary>
        /// Free memory is the resource limit minus quick-stats usage, both in megabytes: a limit of
        /// 8192 with 3000 in use gives 5192.
        /// </summary>
        public uint GetHostAvailableMemoryMB(ManagedObjectReference host)
        {
            var hostListSummary = GetHostListSummary(host);
            var hostSystemResource = GetHostSystemResourceInfo(host);
            long usedMemoryQuickStatsMB = hostListSummary.quickStats.overallMemoryUsage;
            long totalMemoryMB = hostSystemResource.config.memoryAllocation.limit;

            s_logger.Info("Current host {0} in-use memory {1}MB of total {2}MB", new object[] { host.Value, usedMemoryQuickStatsMB, totalMemoryMB }, nameof(GetHostAvailableMemoryMB));
            return Convert.ToUInt32(totalMemoryMB - usedMemoryQuickStatsMB);
        }

        /// <summary>
        /// The config is read at once, but Select is deferred, so the MAC addresses are only pulled
        /// from the NIC list when the result is enumerated.
        /// </summary>
        public IEnumerable<string> GetHostMacAddresses(ManagedObjectReference host)
        {
            var hostConfigInfo = GetHostConfigInfo(host);
            return hostConfigInfo.network.pnic.Select(nic => nic.mac);
        }

        /// <summary>
        /// Shared by the three host readers below: one property read, with a missing value reported
        /// through Error together with the host and property names.
        /// </summary>
        private T GetHostPropertyOrThrow<T>(ManagedObjectReference host, string propertyName)
        {
            var managedObject = m_basicsConnector.GetDynamicProperty<T>(host, propertyName);
            if (managedObject == null)
            {
                Error("Host '" + host.Value + "' " + propertyName + " property not found");
            }
            return managedObject;
        }

        public HostConfigInfo GetHostConfigInfo(ManagedObjectReference host)
        {
            return GetHostPropertyOrThrow<HostConfigInfo>(host, "config");
        }

        private HostListSummary GetHostListSummary(ManagedObjectReference host)
        {
            return GetHostPropertyOrThrow<HostListSummary>(host, "summary");
        }

        private HostSystemResourceInfo GetHostSystemResourceInfo(ManagedObjectReference host)
        {
            return GetHostPropertyOrThrow<HostSystemResourceInfo>(host, "systemResources");
        }
        #endregion

        #region [ IDistributedVirtualSwitch ]

        /// <summary>
        /// The reference type is checked before the connector call, so a reference of the wrong
        /// type goes to Error first.
        /// </summary>
        public OpaqueNetworkSummary GetOpaqueNetworkSummary(ManagedObjectReference opaqueNetworkMor)
        {
            if (opaqueNetworkMor.type != "OpaqueNetwork")
            {
                Error("wrong managed object reference type: {0}", opaqueNetworkMor);
            }
            return m_basicsConnector.GetOpaqueNetworkSummary(opaqueNetworkMor);
        }

        /// <summary>
        /// Checks that the reference is a distributed port group, resolves the switch that owns it,
        /// and reads that switch's uuid property.
        /// </summary>
        public string GetDistributedVirtualSwitchUUid(ManagedObjectReference distributedVirtualPortgroupMor)
        {
            if (distributedVirtualPortgroupMor.type != "DistributedVirtualPortgroup")
            {
                Error("wrong managed object reference type: {0}", distributedVirtualPortgroupMor.type);
            }

            var distributedVirtualSwitchMor = GetDistributedVirtualSwitch(distributedVirtualPortgroupMor);

            var distributedVirtualSwitchUUid = m_basicsConnector.GetDynamicProperty<string>(distributedVirtualSwitchMor, "uuid");
            s_logger.Info("GetDistributedVirtualSwitchUUid returns='{0}' for portgroup='{1}'", new object[] {distributedVirtualSwitchUUid, distributedVirtualPortgroupMor.Value}, nameof(GetDistributedVirtualSwitchUUid));
            return distributedVirtualSwitchUUid;
        }

        #endregion
    }
}
