/*
 * Declares the contracts the program uses to talk to a vCenter server over the vSphere SOAP API.
 * IBasicsConnector holds session handling, property reads, inventory searches and most object and
 * task operations. Smaller interfaces split off guest file and process work, datastore path
 * helpers, performance statistics and raw SOAP property access. Server objects travel as
 * ManagedObjectReference values, so the folder, task, collector or lease one member returns is
 * often what another member takes. The enums name VM tools states and the ways a descendant search
 * can walk the inventory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;

using Vim25Api;
using VCenterSoapSDK.Entities;

using Ixdavan.Zalrolin.Common.VirtualizationManager.Hypervisor;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;

using VCenterConnectionLayer.EntityInformation;

namespace VCenterConnectionLayer
{
    /// <summary>
    /// No member has an explicit value, so they number 0 to 3 in the order written and
    /// default(VirtualMachineToolsVersionStatus) is guestToolsCurrent. Reordering members changes
    /// any stored or compared integer value.
    /// </summary>
    public enum VirtualMachineToolsVersionStatus
    {
        guestToolsCurrent,
        guestToolsNeedUpgrade,
        guestToolsNotInstalled,
        guestToolsUnmanaged
    }

    /// <summary>
    /// As above, values follow declaration order, so an unset field of this type reads as
    /// guestToolsExecutingScripts, not guestToolsNotRunning.
    /// </summary>
    public enum VirtualMachineToolsRunningStatus
    {
        guestToolsExecutingScripts,
        guestToolsNotRunning,
        guestToolsRunning
    }

    /// <summary>
    /// Main connector contract: one session against one server, exposing property access, inventory
    /// search and the object and task operations the rest of the program calls. Most operations
    /// take the ManagedObjectReference of their target as the first argument.
    /// </summary>
    public interface IBasicsConnector
    {
        // Moi fields
        string VimUrl { get; }
        /// <summary>
        /// The container for this session's cookies. GetCookie, GetCookies and the Connect(Cookie)
        /// overload work with the same cookie types, so the signatures allow one session's cookie
        /// to be handed to another connector.
        /// </summary>
        CookieContainer CookieContainer { get; }

        // Generic SOAP stuff
        T GetDynamicProperty<T>(string propertyName, ManagedObjectReference propCol = null);
        bool SessionIsActive(string sessionID, string userName);
        /// <summary>
        /// Second overload, with the parent object first and no default. A call with only a string
        /// binds to the overload above, whose collector argument defaults to null.
        /// </summary>
        T GetDynamicProperty<T>(ManagedObjectReference parent, string prop);

        // Connector methods
        void Connect(string userName, string password);
        /// <summary>
        /// Connects with a Cookie instead of credentials. The parameterless overload below receives
        /// nothing from the caller.
        /// </summary>
        void Connect(Cookie cookie);
        void Connect();
        void Disconnect();
        /// <summary>
        /// Returns one reference matched by type and name. The plural form below returns an untyped
        /// ArrayList, so its elements must be cast by the caller.
        /// </summary>
        ManagedObjectReference GetDecendentMoRef(ManagedObjectReference root, string type, string name);
        ArrayList GetDecendentMoRefs(ManagedObjectReference root, string type);
        /// <summary>
        /// The dictionary pairs each type key with a string array of field names. TraversalFlags
        /// chooses how far the walk from root goes.
        /// </summary>
        ArrayList GetDecendentMoRefsForMultipleTypes(ManagedObjectReference root, Dictionary<string, string[]> typesAndFields, TraversalFlags traversalFlags);
        /// <summary>
        /// Gives a name-to-value dictionary for one object. The overload below takes an explicit
        /// collector and returns raw ObjectContent entries instead.
        /// </summary>
        Dictionary<string, object> GetObjectProperties(ManagedObjectReference mor, string[] properties);
        IEnumerable<T> GetDynamicPropertyForMultipleObjects<T>(IEnumerable<ManagedObjectReference> mors, string propertyName, bool skipMissing);
        ObjectContent[] GetObjectProperties(ManagedObjectReference collector, ManagedObjectReference mobj, string[] properties);

        // Storage basics etc
        string CreateDirectory(ManagedObjectReference datastore, string displayName, string policy);
        /// <summary>
        /// Counterpart of CreateDirectory. It is addressed by datastore and display name, not by
        /// the string CreateDirectory returns.
        /// </summary>
        void DeleteDirectory(ManagedObjectReference datastore, string displayName);
        /// <summary>
        /// The two version checks are independent booleans, so a server can answer false to both.
        /// Other thresholds need GetServerApiVersion.
        /// </summary>
        bool IsApiVersion40();
        bool IsApiVersionGreaterThan5X();

        // Options
        OptionValue[] QueryOptions(string name);

        // Server properties
        Guid GetGuid();
        string GetServerVersion();
        string GetServerBuildNumber();
        string GetServerVersionFullName();
        /// <summary>
        /// vSphere reports the API version separately from the product version, so this can differ
        /// from GetServerVersion.
        /// </summary>
        string GetServerApiVersion();

        /// <summary>
        /// Same query as GetDynamicPropertyForMultipleObjects, but returns a List, giving Count and
        /// indexing.
        /// </summary>
        List<T> GetDynamicPropertyForMultipleObjectsAsList<T>(IEnumerable<ManagedObjectReference> mors, string propertyName, bool skipMissing);

        void EnableMethods(ManagedObjectReference[] entity, string[] method, string sourceId);
        /// <summary>
        /// In the vSphere API the server tracks disabled methods per sourceId, so EnableMethods
        /// must be called with the same sourceId to re-enable them. sessionScope is the second flag
        /// here that EnableMethods lacks.
        /// </summary>
        void DisableMethods(ManagedObjectReference[] entity, DisabledMethodRequest[] method, string sourceId, bool sessionScope);
        /// <summary>
        /// The vApp power calls take their timeout in milliseconds, while clone and snapshot calls
        /// below take seconds.
        /// </summary>
        void PowerOffVappTask(ManagedObjectReference vAppMor, int timeoutInMilliseconds);
        void PowerOnVappTask(ManagedObjectReference vAppMor, int timeoutInMilliseconds);

        /// <summary>
        /// Hands a callback to the connector. This interface has no matching member to remove it.
        /// </summary>
        void RegisterToIxdavanTaskCreated(HandleIxdavanVCenterTaskCreatedDelegate func);

        // PBM fields
        bool PbmExist { get; }

        // PBM stuff
        bool PbmTestConnectivity();

        /// <summary>
        /// PbmExist and PbmTestConnectivity sit beside this call, so a caller can check that
        /// profile-based storage is reachable before asking for profiles.
        /// </summary>
        IEnumerable<PbmProfileWitHDataStoreInfo> GetStorageProfiles(IEnumerable<string> vcdSpNames);

        // VIM stuff

        ManagedObjectReference CreateVApp(
            ManagedObjectReference mor,
            string name,
            ResourceConfigSpec resSpec,
            VAppConfigSpec configSpec,
            ManagedObjectReference vmFolder);

        /// <summary>
        /// The returned pool reference is what MoveIntoResourcePool below takes as its target.
        /// </summary>
        ManagedObjectReference CreateResourcePool(ManagedObjectReference mor, string name, ResourceConfigSpec spec);

        void DestroyTask(ManagedObjectReference task);

        void MoveIntoResourcePool(ManagedObjectReference resourcePoolMor, ManagedObjectReference[] list);

        void UpdateVAppConfig(ManagedObjectReference mor, VAppConfigSpec spec);

        void DeselectVnicForNicType(ManagedObjectReference mor, string nicType, string device);
        /// <summary>
        /// Select and Deselect form a pair keyed by the same nicType and device strings.
        /// </summary>
        void SelectVnicForNicType(ManagedObjectReference mor, string nicType, string device);

        ManagedObjectReference GetRootFolder();
        ManagedObjectReference GetVCenterSettings();

        /// <summary>
        /// The shared collector. Ones made with CreatePropertyCollector are separate and are
        /// released through DestroyPropertyCollector.
        /// </summary>
        ManagedObjectReference PropertyCollector { get; }

        ManagedObjectReference CreatePropertyCollector(ManagedObjectReference mor);
        void DestroyPropertyCollector(ManagedObjectReference mor);

        /// <param name="tasksCollectorPageSize">Fetch this number of tasks per web service request</param>
        ManagedObjectReference CreateCollectorForTasks(TaskFilterSpec filter, int tasksCollectorPageSize);

        /// <summary>
        /// Releases a collector from either CreateCollectorForTasks overload; ReadNextTasks pages
        /// through it in between.
        /// </summary>
        void DestroyCollector(ManagedObjectReference tasksCollector);

        /// <summary>
        /// vSphere datastore paths name the datastore in square brackets ahead of the file path.
        /// </summary>
        ManagedObjectReference RegisterVmTask(
            ManagedObjectReference vmFolder, 
            string vmxPathWithDatastore, 
            string vmName, 
            ManagedObjectReference hostResourcePool, 
            ManagedObjectReference host);

        void UnregisterVM(ManagedObjectReference vm);

        /// <summary>
        /// timeoutInSec is in seconds, unlike the millisecond timeouts on the power operations.
        /// </summary>
        ManagedObjectReference CloneVmTask(
            ManagedObjectReference vmMor,
            string name,
            int timeoutInSec,
            ManagedObjectReference folderMor,
            VirtualMachineCloneSpec vmCloneSpec);

        /// <summary>
        /// timeoutInSec defaults to -1 when omitted. memory and quiesce are passed straight through
        /// as the snapshot options.
        /// </summary>
        ManagedObjectReference CreateSnapshot_Task(
            ManagedObjectReference vmMor,
            string name,
            string description,
            bool memory,
            bool quiesce,
            int timeoutInSec = -1);

        ManagedObjectReference RevertToCurrentSnapshotTask(
            ManagedObjectReference vmMor,
            int timeoutInSec,
            ManagedObjectReference vmHostMor);

        /// <summary>
        /// Reset, suspend and power operations all take milliseconds. PowerOnVmTask also takes the
        /// host to start on.
        /// </summary>
        void ResetVmTask(ManagedObjectReference vmMor, int timeoutInMilliseconds);

        void SuspendVmTask(ManagedObjectReference vmMor, int timeoutInMilliseconds);

        void PowerOffVmTask(ManagedObjectReference vmMor, int timeoutInMilliseconds);

        void PowerOnVmTask(ManagedObjectReference vmMor, ManagedObjectReference host, int timeoutInMilliseconds);

        void ReconfigureAutostart(ManagedObjectReference mor, HostAutoStartManagerConfig spec);

        /// <summary>
        /// Unlike PowerOffVmTask, this takes no timeout.
        /// </summary>
        void ShutdownGuest(ManagedObjectReference vmMor);

        /// <summary>
        /// The move operations take seconds. CopyDatastoreFileTask below takes no timeout and
        /// instead has an overwrite flag.
        /// </summary>
        void MoveDatastoreFileTask(
            string sourceFile,
            ManagedObjectReference sourceDatacenter,
            string targetFile,
            ManagedObjectReference targetDatacenter,
            int timeoutInSeconds);

        void MoveVirtualDiskTask(
            string sourceFile,
            ManagedObjectReference sourceDatacenter,
            string targetFile,
            ManagedObjectReference targetDatacenter,
            int timeoutInSeconds);

        /// <summary>
        /// createParentDirectoriesSpecified follows the XmlSerializer pattern: when it is false the
        /// optional createParentDirectories value is left out of the SOAP request.
        /// </summary>
        void MakeDirectory(
            string name,
            ManagedObjectReference datacenter,
            bool createParentDirectories,
            bool createParentDirectoriesSpecified);

        void CopyDatastoreFileTask(
            string sourceFile,
            ManagedObjectReference sourceDatacenter,
            string targetFile,
            ManagedObjectReference targetDatacenter,
            bool overwriteFile);

        /// <summary>
        /// Returns the search's reference. The found entries are read with
        /// IVimSoapService.GetDatastoreBrowserSearchResults, which takes that reference.
        /// </summary>
        ManagedObjectReference SearchDatastoreTask(
            HostDatastoreBrowserSearchSpec searchSpec,
            ManagedObjectReference datastoreBrowserMor,
            string diskFullName);

        void DeleteFile(ManagedObjectReference mor, string datastorePath);

        void DeleteDatastoreFileTask(ManagedObjectReference datacenterMor, string fullPath);

        /// <summary>
        /// Takes the URL as a string. GetCookies further down takes a Uri and returns a whole
        /// collection.
        /// </summary>
        string GetCookie(string url);

        ManagedObjectReference CreateVM_Task(
            ManagedObjectReference vmDestinationFolder,
            VirtualMachineConfigSpec vmConfigSpec,
            ManagedObjectReference resourcePoolMor,
            ManagedObjectReference host);

        void UpgradeVM_Task(ManagedObjectReference vmMor);

        /// <summary>
        /// Builds the spec that CreateVM_Task or CreateChildVM_Task consume. volSizeMb is an int,
        /// so the largest size is 2,147,483,647 MB, about 2 PB.
        /// </summary>
        VirtualMachineConfigSpec CreateVmConfigSpec(
            string vmName,
            string datastoreName,
            int volSizeMb,
            ManagedObjectReference computeResourceMor,
            ManagedObjectReference hostMor,
            VirtualSCSISharing scsiShareBusMode);

        ManagedObjectReference CreateChildVM_Task(
            ManagedObjectReference host,
            ManagedObjectReference vAppMor,
            VirtualMachineConfigSpec vmConfigSpec);

        void ConfigureStorageDrsForPod_Task(ManagedObjectReference storagePod, StorageDrsConfigSpec spec);

        void Destroy_Task(ManagedObjectReference vmMor);

        void Rename_Task(ManagedObjectReference vmMor, string vmNewName);

        void RemoveAllSnapshots_Task(ManagedObjectReference vmMor, int timeout);

        void ReconfigVM_Task(ManagedObjectReference vmMor, VirtualMachineConfigSpec vmConfigSpec);

        ManagedObjectReference EnterHostMaintenanceMode(ManagedObjectReference hostMor);

        ManagedObjectReference ExitHostMaintenanceMode(ManagedObjectReference hostMor);

        ManagedObjectReference CreateFolder(ManagedObjectReference parentFolder, string folderName);

        void DestroyDatastoreFolder(ManagedObjectReference folder);

        void MoveDatastoreToFolder(ManagedObjectReference datastore, ManagedObjectReference toFolder);

        void RefreshStorageSystem(ManagedObjectReference hostStorageSystem);

        void PromoteDisks_Task(ManagedObjectReference vmMor);

        /// <summary>
        /// DiskChangeInfo covers a region starting at startOffset. To continue, call again with
        /// startOffset advanced to that region's start plus its length; for example, a region at 0
        /// of length 1073741824 leads to the next call at 1073741824.
        /// </summary>
        DiskChangeInfo QueryChangedDiskAreas(
            ManagedObjectReference mor,
            ManagedObjectReference snapshot,
            int deviceKey,
            long startOffset,
            string changeId);

        /// <summary>
        /// Takes the snapshot's own reference, not the VM's.
        /// </summary>
        void RemoveSnapshot_Task(ManagedObjectReference snapMor);

        void MigrateVM_Task(
            ManagedObjectReference vmMor,
            ManagedObjectReference hostMor,
            ManagedObjectReference resourcePool,
            int timeout);

        /// <summary>
        /// timeoutInMilliseconds defaults to -1 and reportSettings to null when omitted.
        /// </summary>
        ManagedObjectReference RelocateVM_Task(
            ManagedObjectReference vmMor,
            VirtualMachineRelocateSpec spec,
            int timeoutInMilliseconds = -1,
            BasicsReportTaskStatusSettings reportSettings = null);

        void RebootHost_Task(ManagedObjectReference hostMor, bool force);

        void ShutdownHost_Task(ManagedObjectReference hostMor, bool force);
        ManagedObjectReference GetMoRefProp(ManagedObjectReference objMor, string propName);

        /// <summary>
        /// The returned TaskInfo identifies the new task. SetTaskState, SetTaskDescription,
        /// UpdateProgress and CancelTask then act on that task reference.
        /// </summary>
        TaskInfo CreateTask(
            ManagedObjectReference obj,
            string taskTypeId,
            string initiatedBy,
            bool cancelable,
            string parentTaskKey);

        void SetTaskState(
            ManagedObjectReference task,
            TaskInfoState state,
            object result,
            LocalizedMethodFault fault);

        void SetTaskDescription(ManagedObjectReference task, LocalizableMessage description);

        void CancelTask(ManagedObjectReference task);

        /// <summary>
        /// In vSphere, percentDone is a percentage from 0 to 100.
        /// </summary>
        void UpdateProgress(ManagedObjectReference task, int percentDone);

        void VimUpdateConfig(ManagedObjectReference mor, string name, ResourceConfigSpec config);

        void RegisterExtension(Extension ext);

        ManagedObjectReference[] GetAlarms();

        AlarmState[] GetAlarmState();

        void RemoveAlarm(ManagedObjectReference alarm);

        ManagedObjectReference CreateAlarm(AlarmSpec alarmSpec);

        /// <summary>
        /// UnregisterPlugin and FindExtension take no arguments, so the extension they address
        /// comes from the implementation, not the caller.
        /// </summary>
        void UnregisterPlugin();

        Extension FindExtension();

        /// <summary>
        /// Returns nothing. Any result reaches the caller only through resultHander.
        /// </summary>
        void InstallHostPatchV2_Task(
            Action<object> resultHander,
            ManagedObjectReference hostPatchManagerMor,
            string[] metadataUrals,
            string[] offlineBundleUrls,
            string[] vibUrls,
            HostPatchManagerPatchManagerOperationSpec hostPatchManagerPatchManagerOperationSpec);

        ManagedObjectReference QueryHostPatch_Task(
            ManagedObjectReference hostPatchManagerMor,
            HostPatchManagerPatchManagerOperationSpec hostPatchManagerPatchManagerOperationSpec);


        void UninstallHostPatch_Task(
            ManagedObjectReference hostPatchManagerMor,
            string[] bulletinIds,
            HostPatchManagerPatchManagerOperationSpec hostPatchManagerPatchManagerOperationSpec);

        void UpdateModuleOptionString(ManagedObjectReference mor, string name, string options);

        DiagnosticManagerLogDescriptor[] VimQueryDescriptions(ManagedObjectReference hostMor);
        /// <summary>
        /// The dictionary pairs each object with the output file for its log bundle.
        /// </summary>
        ManagedObjectReference GenerateLogBundles_Task(
            Dictionary<ManagedObjectReference, string> morToOutputFile,
            bool optionalVcenterLogsPathHasValue);

        int Timeout { get; set; }

        /// <summary>
        /// Each Specified flag controls, as with MakeDirectory, whether its paired optional value
        /// is sent at all.
        /// </summary>
        DiagnosticManagerLogHeader BrowseDiagnosticLog(ManagedObjectReference host, string key, int start, bool startSpecified, int lines, bool linesSpecified);

        void UpdateServicePolicy(ManagedObjectReference mor, string id, string policy);
        void StartService(ManagedObjectReference mor, string id);
        void StopService(ManagedObjectReference mor, string id);
        void EnableRuleset(ManagedObjectReference mor, string id);
        void DisableRuleset(ManagedObjectReference mor, string id);
        void EnterLockdownMode(ManagedObjectReference mor);
        void ExitLockdownMode(ManagedObjectReference mor);

        ManagedObjectReference AuthorizationManager { get; }

        // vm mediator part
        void WaitForTask(ManagedObjectReference taskmor, int timeoutInMilliseconds, Action<object> resultHandler);
        /// <summary>
        /// resultHandler receives the task result as object, so the caller must cast it.
        /// </summary>
        void PostEvent(TaskInfo taskInfo, EventEx eventEx);

        // For Event collection in VM Mediator
        Event[] ReadNextEvents(ManagedObjectReference collectorMor, int eventCollectionPageSize);
        /// <summary>
        /// ReadNextEvents pages forward through the collector. Rewinding moves the view back to the
        /// oldest event, so later reads start over from there.
        /// </summary>
        void RewindCollector(ManagedObjectReference collectorMor);
        ManagedObjectReference CreateCollectorForEvents(EventFilterSpec filter);

        // For extensibility layer:
        UpdateSet CheckForUpdates(ManagedObjectReference pcMor, string version);
        /// <summary>
        /// WaitForUpdates blocks until something changes, while CheckForUpdates returns at once.
        /// Both take the version token from the previous UpdateSet so only later changes come back.
        /// CancelWaitForUpdates lets another thread release a blocked wait.
        /// </summary>
        UpdateSet WaitForUpdates(ManagedObjectReference pcMor, string version);
        void CancelWaitForUpdates(ManagedObjectReference pcMor);
        ManagedObjectReference CreateFilter(ManagedObjectReference pcMor, PropertyFilterSpec filterSpec, bool partialUpdates);
        void DestroyPropertyFilter(ManagedObjectReference pfs);

        void ReconfigureComputeResource_Task(ManagedObjectReference computeResourceMor, ClusterConfigSpecEx config);
        /// <summary>
        /// Overload without a page size. ReadNextTasks then takes its own max per read.
        /// </summary>
        ManagedObjectReference CreateCollectorForTasks(TaskFilterSpec filter);
        TaskInfo[] ReadNextTasks(ManagedObjectReference collector, int max);

        /// <summary>
        /// The server's clock, for comparing against server-side timestamps rather than local time.
        /// </summary>
        DateTime GetServerTime();

        void RefreshDatastore(ManagedObjectReference datastoreMor);
        void RefreshDatastoreStorageInfo(ManagedObjectReference datastoreMor);
        void RefreshDatastoreAsync(ManagedObjectReference datastoreMor, object userState);
        /// <summary>
        /// Follows the .NET event-based async pattern: register the completion handler before
        /// calling RefreshDatastoreAsync so a fast completion is not missed. userState comes back
        /// in the completion arguments.
        /// </summary>
        void RegisterRefreshDatastoreComplete(RefreshDatastoreCompletedEventHandler refreshDatastoreAsyncComplete);

        IscsiPortInfo[] QueryBoundVnics(ManagedObjectReference v, string hbaDevice);

        void UpdatePortGroup(ManagedObjectReference networkSystem, string name, HostPortGroupSpec portGroupSpec);
        void ReconfigureDVPortgroup_Task(ManagedObjectReference virtualPortGroup, DVPortgroupConfigSpec spec);

        void AddPortGroup(ManagedObjectReference hostNetworkSystem, HostPortGroupSpec newPortGroupSpec);
        void RemovePortGroup(ManagedObjectReference hostNetworkSystem, string name);

        /// <summary>
        /// In vSphere this returns an HttpNfcLease. The usual order is CreateImportSpec, then
        /// ImportVApp, then HttpNfcLeaseProgress while uploading, ending with HttpNfcLeaseComplete
        /// or HttpNfcLeaseAbort.
        /// </summary>
        ManagedObjectReference ImportVApp(
            ManagedObjectReference resourcePoolMor,
            ImportSpec importSpec,
            ManagedObjectReference folderMor,
            ManagedObjectReference hostMor);

        void HttpNfcLeaseProgress(ManagedObjectReference httpNfcLeaseMor, int percent);

        void HttpNfcLeaseAbort(ManagedObjectReference httpNfcLeaseMor, LocalizedMethodFault fault);

        void HttpNfcLeaseComplete(ManagedObjectReference httpNfcLeaseMor);

        OvfCreateImportSpecResult CreateImportSpec(
            ManagedObjectReference ovfManagerMor,
            string ovfDescriptor,
            ManagedObjectReference resourcePoolMor,
            ManagedObjectReference datastoreMor,
            OvfCreateImportSpecParams importSpecParams);

        /// <summary>
        /// The manager reference to pass as ovfManagerMor to CreateImportSpec.
        /// </summary>
        ManagedObjectReference OvfManager { get; }

        CookieCollection GetCookies(Uri uri);

        VirtualNicManagerNetConfig QueryNetConfig(ManagedObjectReference virtualNicManager, string nicType);

        OpaqueNetworkSummary GetOpaqueNetworkSummary(ManagedObjectReference opaqueNetworkMor);

        IEnumerable<OpaqueNetworkEntityInformation> GetOpaqueNetworkEntities(ManagedObjectReference rootNetworkFolder);

        ConfigTarget QueryConfigTarget(ManagedObjectReference environmentBrowser, ManagedObjectReference host);

        void CustomizeVM_Task(ManagedObjectReference vm, CustomizationSpec spec, int timeoutInSeconds);
    }

    /// <summary>
    /// Reports a running count of written bytes as a long.
    /// </summary>
    public delegate void UploadFileStatusDelegate(long writtenBytes);

    /// <summary>
    /// Guest file operations inside a VM; each call needs GuestAuthentication for the guest OS. The
    /// Begin methods only start a transfer: in vSphere the returned information or string carries
    /// the URL that the file bytes then move through.
    /// </summary>
    public interface IFileGuestOsBasics
    {
        FileTransferInformation BeginDownloadFile(
            ManagedObjectReference vmMor,
            GuestAuthentication auth,
            string guestFilePath);

        string BeginUploadFile(
            ManagedObjectReference vmMor,
            GuestAuthentication auth,
            string guestFilePath,
            GuestFileAttributes guestFileAttributes,
            long guestFileSize,
            bool overwriteExisting);

        /// <summary>
        /// skip and take are nullable, so either can be left out to page only part of a directory.
        /// </summary>
        GuestListFileInfo ListFiles(
            ManagedObjectReference vmMor,
            GuestAuthentication auth,
            string guestDirectoryPath,
            int? skip,
            int? take,
            string searchPattern);

        void MoveFile(
            ManagedObjectReference vmMor,
            GuestAuthentication auth,
            string sourceGuestFilePath,
            string destinationGuestFilePath,
            bool overwriteExisting);

        void DeleteFile(ManagedObjectReference vmMor, GuestAuthentication auth, string guestFilePath);

        void MakeDirectory(
            ManagedObjectReference vmMoref,
            GuestAuthentication auth,
            string directory,
            bool createParentDirectories);

        void DeleteDirectory(
            ManagedObjectReference vmMor,
            GuestAuthentication auth,
            string directory,
            bool isRecursive);
    }

    /// <summary>
    /// RunProcess returns the guest process ID, which GetProcess takes to poll that process.
    /// </summary>
    public interface IProcessGuestOsBasics
    {
        long RunProcess(
            ManagedObjectReference vmMor,
            GuestAuthentication auth,
            string programPath,
            string programArguments,
            string workingDirectory);

        GuestProcessInfo GetProcess(
            ManagedObjectReference vmMor,
            GuestAuthentication auth,
            long processId);
    }

    /// <summary>
    /// Follows the Try pattern: the bool reports success and directoryName carries the resulting
    /// name.
    /// </summary>
    public interface IStorageBasics
    {
        bool TryCreateTopLevelDirectory(
            ManagedObjectReference dsMor,
            string topLevelDirectoryName,
            out string directoryName);

        string ConvertNamespacePathToUuidPath(
            ManagedObjectReference sourceDatacenter,
            string namespacePath);
    }

    /// <summary>
    /// QueryAvailablePerfMetric lists metric IDs for an object and interval, QueryPerfCounter
    /// describes counters by ID, and QueryPerf fetches values for the built query specs.
    /// </summary>
    public interface IVCStatisticsFetcher
    {
        PerfMetricId[] QueryAvailablePerfMetric(ManagedObjectReference moref, int intervalInSeconds);
        PerfCounterInfo[] QueryPerfCounter(int[] metricIds);
        PerfEntityMetricBase[] QueryPerf(List<PerfQuerySpec> querySpecs);
    }

    /// <summary>
    /// Four members here have the same signatures as four in IVimSoapService, so one class can
    /// implement both interfaces with a single set of those methods.
    /// </summary>
    public interface IVimSoapBasics
    {
        void SetLockdownMode(ManagedObjectReference hostAccessManager, LockdownMode mode);
        LockdownMode GetLockdownMode(ManagedObjectReference host);
        DynamicPropertyType GetSoapDynamicProperty(ManagedObjectReference moref, string property);
        ManagedObjectReference GetMorefFromSoapResult(DynamicPropertyType property);
        string SearchDatastoreVSanTopLevelFolderObjectIdByName(ManagedObjectReference datastoreMoref, string folderName);
    }

    public interface IVimSoapService
    {
        void SetLockdownMode(ManagedObjectReference hostAccessManager, LockdownMode mode);
        LockdownMode GetLockdownMode(ManagedObjectReference host);
        DynamicPropertyType GetSoapDynamicProperty(ManagedObjectReference moref, string property);
        /// <summary>
        /// matchPattern defaults to null when omitted.
        /// </summary>
        ManagedObjectReference SearchDatastoreSubFolder(
            ManagedObjectReference browser,
            string datastoreName,
            string matchPattern = null);

        ManagedObjectReference GetMorefFromSoapResult(DynamicPropertyType property);

        List<HostDatastoreBrowserSearchResultsEx> GetDatastoreBrowserSearchResults(ManagedObjectReference taskMoref);

        /// <summary>
        /// Works from a datacenter and full path, while
        /// IStorageBasics.ConvertNamespacePathToUuidPath works from a namespace path.
        /// </summary>
        string ConvertFriendlyPathToUuidPath(
            ManagedObjectReference datacenterMoref,
            string fullPath);
    }

    /// <summary>
    /// Values follow declaration order, so default(TraversalFlags) is NoTraversal.
    /// </summary>
    public enum TraversalFlags
    {
        NoTraversal,
        FullTraversal,
        FullTraversalWithoutFolders
    }
}
