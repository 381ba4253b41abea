/*
 * Wraps one vSphere Web Services session behind a single object. The constructor derives the SDK
 * and storage-policy endpoints from a host name, and the Connect overloads open the session
 * through ExtendedAppUtil. Almost every other member forwards to the VimService binding or to
 * ServiceUtilV25 helpers. The service, its ServiceContent and the helper are fetched from AppUtil
 * on each access rather than cached, so they always reflect the connection AppUtil currently
 * holds. Most task-starting methods first announce the returned task reference to registered
 * listeners through InvokeIxdavanTaskCreated, then block in WaitForTask until the task ends or its
 * timeout passes.
 */
using Vim25Api;
using System;
using System.Collections;
using System.Collections.Generic;
using Ixdavan.Infra.Log;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Infra.Diagnostics;
using System.Linq;
using VCenterConnectionLayer.EntityInformation;
using VMwareHandler.Common;
using System.Web.Services.Protocols;
using System.Net;

namespace VCenterConnectionLayer
{
    /// <summary>
    /// One object serves all four interfaces, so callers holding any of them share the same
    /// session, cookie container and task-created listeners.
    /// </summary>
    public class BasicsConnector : IBasicsConnector, IVCStatisticsFetcher, IFileGuestOsBasics, IProcessGuestOsBasics
    {
        /// <summary>
        /// Key of the extension addressed by both UnregisterPlugin and FindExtension, so both
        /// always act on the same registered extension.
        /// </summary>
        private const string c_pluginKey = "com.ixdavan.plugin";

        /// <summary>
        /// Set once in the constructor and never replaced here, so every Connect and Disconnect
        /// call acts on this same helper instance.
        /// </summary>
        private ExtendedAppUtil AppUtil { get; }
        /// <summary>
        /// Fetched from AppUtil on each access, so helper calls always go through whatever service
        /// connection AppUtil holds at that moment.
        /// </summary>
        private ServiceUtilV25 ServiceUtilV25 => AppUtil.GetServiceUtilV25();
        /// <summary>
        /// Each read goes through GetServiceConnectionV25, so handlers attached to or properties
        /// set on the returned object only affect that object.
        /// </summary>
        public VimService VimService => AppUtil.GetServiceConnectionV25().Service;
        /// <summary>
        /// Supplies the manager references (session, file, task, event, alarm, perf, extension and
        /// others) that many methods pass as their first argument; it is read anew on each use, so
        /// a method that uses it twice asks AppUtil twice.
        /// </summary>
        private ServiceContent ServiceContent => AppUtil.GetServiceConnectionV25().ServiceContent;
        public string VimUrl { get; } // The vCenter URL

        public readonly Logger m_logger = LogManager.GetCurrentClassLogger();

        public BasicsConnector(string appName, string vcenterHostName)
        {
            VimUrl = "https://" + vcenterHostName + "/sdk";
            string pbmUrl = "https://" + vcenterHostName + "/pbm";

            m_logger.Info($"Initializing AppUtil with url '{VimUrl}'");
            // Only builds the helper; no network session exists until one of the Connect overloads
            // is called, so members that touch VimService or ServiceContent depend on that call
            // having happened first.
            AppUtil = new ExtendedAppUtil(appName, VimUrl, pbmUrl);
        }
        /// <summary>
        /// Reads the named property from the session manager, optionally through the supplied
        /// property collector. The result is cast straight to T, so a wrong T throws
        /// InvalidCastException and a null result cast to a value type throws
        /// NullReferenceException.
        /// </summary>
        public T GetDynamicProperty<T>(string propertyName, ManagedObjectReference propCol = null)
        {
            return (T)ServiceUtilV25.GetDynamicProperty(ServiceContent.sessionManager, propertyName, propCol);
        }

        public CookieContainer CookieContainer => VimService.CookieContainer;
        /// <summary>
        /// Asks the session manager whether the given session id and user name still name a live
        /// session, without changing the current connection.
        /// </summary>
        public bool SessionIsActive(string sessionID, string userName)
        {
            return VimService.SessionIsActive(ServiceContent.sessionManager, sessionID, userName);
        }
        /// <summary>
        /// General form of the property read for any object and property path, with the same direct
        /// cast to T and the same failure cases as the overload above.
        /// </summary>
        public T GetDynamicProperty<T>(ManagedObjectReference parent, string prop)
        {
            return (T)ServiceUtilV25.GetDynamicProperty(parent, prop);
        }
        /// <summary>
        /// The three Connect overloads differ only in what they hand AppUtil: explicit credentials,
        /// an existing session cookie, or nothing at all.
        /// </summary>
        public void Connect(string userName, string password)
        {
            AppUtil.connect(userName, password);
        }

        public void Connect(Cookie cookie)
        {
            AppUtil.connect(cookie);
        }
        public void Connect()
        {
            AppUtil.connect();
        }
        public void Disconnect()
        {
            AppUtil.disConnect();
        }

        /// <summary>
        /// Finds one descendant of root that has the given managed-object type and name; the
        /// traversal itself is done by ServiceUtilV25.
        /// </summary>
        public ManagedObjectReference GetDecendentMoRef(ManagedObjectReference root, string type, string name)
        {
            return ServiceUtilV25.GetDecendentMoRef(root, type, name);
        }

        /// <summary>
        /// Returns every descendant of the given type in an untyped ArrayList, so callers cast each
        /// element themselves.
        /// </summary>
        public ArrayList GetDecendentMoRefs(ManagedObjectReference root, string type)
        {
            return ServiceUtilV25.GetDecendentMoRefs(root, type);
        }

        /// <summary>
        /// Collects descendants of several types in one traversal; each key is a type name and its
        /// array lists the properties to fetch. GetOpaqueNetworkEntities below relies on the
        /// element shape: an object array holding the reference followed by the property values in
        /// the order requested.
        /// </summary>
        public ArrayList GetDecendentMoRefsForMultipleTypes(
            ManagedObjectReference root,
            Dictionary<string, string[]> typesAndFields,
            TraversalFlags traversalFlags)
        {
            return ServiceUtilV25.GetDecendentMoRefsForMultipleTypes(root, typesAndFields, traversalFlags);
        }

        /// <summary>
        /// Returns the requested properties of one object keyed by property name.
        /// </summary>
        public Dictionary<string, object> GetObjectProperties(ManagedObjectReference mor, string[] properties)
        {
            return ServiceUtilV25.GetDynamicProperties(mor, properties);
        }

        /// <summary>
        /// Queries through an explicit property collector and returns the raw ObjectContent array
        /// instead of a dictionary.
        /// </summary>
        public ObjectContent[] GetObjectProperties(ManagedObjectReference collector, ManagedObjectReference mobj, string[] properties)
        {
            return ServiceUtilV25.GetObjectProperties(collector, mobj, properties);
        }

        /// <summary>
        /// Both directory calls go through the datastore namespace manager and address the
        /// directory by display name on the given datastore; create returns the path string the
        /// server reports back.
        /// </summary>
        public string CreateDirectory(ManagedObjectReference datastore, string displayName, string policy)
        {
            return VimService.CreateDirectory(ServiceContent.datastoreNamespaceManager, datastore, displayName, policy);
        }

        public void DeleteDirectory(ManagedObjectReference datastore, string displayName)
        {
            VimService.DeleteDirectory(ServiceContent.datastoreNamespaceManager, datastore, displayName);
        }

        #region version info
        /// <summary>
        /// Both version checks log a warning and throw VCenterNotConnectedException when
        /// ServiceContent or its about-info is missing, so they also serve as a connection check.
        /// </summary>
        public bool IsApiVersion40()
        {
            if (ServiceContent == null || ServiceContent.about == null)
            {
                m_logger.Warn("Called for IsApiVersion40 when vim service is unavailable (null)");
                throw new VCenterNotConnectedException("Called for IsApiVersion40 when vim service is unavailable");
            }

            // Exact string comparison: "4.0" gives true, while "4.0.1" or "4.1" gives false.
            return ServiceContent.about.apiVersion == "4.0";
        }

        public bool IsApiVersionGreaterThan5X()
        {
            if (ServiceContent == null || ServiceContent.about == null)
            {
                m_logger.Warn("Called for IsApiVersionGreaterThan5X when vim service is unavailable (null)");
                throw new VCenterNotConnectedException("Called for IsApiVersionGreaterThan5X when vim service is unavailable");
            }

            // System.Version needs numeric, dot-separated parts; a version string it cannot parse
            // throws here rather than returning false.
            Version version = new Version(ServiceContent.about.apiVersion);
            // Compares component by component: "5.1" and "6.0" give true, "5.0.0" gives false
            // because it is equal, and "5.0" gives false because its missing build number ranks
            // below 0.
            return version > new Version("5.0.0");
        }

        // Returns setting value for the option
        // e.g option name "VirtualCenter.TaskCleanupEnabled" - returns values "True" or "False"
        public OptionValue[] QueryOptions(string name)
        {
            // Looks up advanced settings through the vCenter option manager; the name selects the
            // option, as in the example above.
            return VimService.QueryOptions(ServiceContent.setting, name);
        }

        /// <summary>
        /// Has no null guard, unlike the version checks; new Guid throws FormatException when
        /// instanceUuid is not in a GUID format and ArgumentNullException when it is null.
        /// </summary>
        public Guid GetGuid()
        {
            return new Guid(ServiceContent.about.instanceUuid);
        }

        /// <summary>
        /// This getter and the three below read about-info without the guards used by the version
        /// checks, so they throw NullReferenceException when ServiceContent or about is missing.
        /// </summary>
        public string GetServerVersion()
        {
            return ServiceContent.about.version;
        }

        public string GetServerBuildNumber()
        {
            return ServiceContent.about.build;
        }

        public string GetServerApiVersion()
        {
            return ServiceContent.about.apiVersion;
        }

        public string GetServerVersionFullName()
        {
            return ServiceContent.about.fullName;
        }
        #endregion

        /// <summary>
        /// Reads one property from many objects, forwarding skipMissing to decide how objects
        /// without the property are treated. This overload returns a materialized list, while the
        /// next one returns whatever sequence ServiceUtilV25 yields.
        /// </summary>
        public List<T> GetDynamicPropertyForMultipleObjectsAsList<T>(IEnumerable<ManagedObjectReference> mors, string propertyName, bool skipMissing)
        {
            return ServiceUtilV25.GetDynamicPropertyForMultipleObjectsAsList<T>(mors, propertyName, skipMissing);
        }

        public IEnumerable<T> GetDynamicPropertyForMultipleObjects<T>(IEnumerable<ManagedObjectReference> mors, string propertyName, bool skipMissing)
        {
            return ServiceUtilV25.GetDynamicPropertyForMultipleObjects<T>(mors, propertyName, skipMissing);
        }


        /// <summary>
        /// Enable and disable both go through the authorization manager and pass sourceId unchanged
        /// to the server.
        /// </summary>
        public void EnableMethods(ManagedObjectReference[] entity, string[] method, string sourceId)
        {
            VimService.EnableMethods(ServiceContent.authorizationManager, entity, method, sourceId);
        }

        public void DisableMethods(ManagedObjectReference[] entity, DisabledMethodRequest[] method, string sourceId, bool sessionScope)
        {
            VimService.DisableMethods(ServiceContent.authorizationManager, entity, method, sourceId, sessionScope);
        }

        /// <summary>
        /// Power-off is requested with force set. The call then blocks until the task ends or
        /// timeoutInMilliseconds passes.
        /// </summary>
        public void PowerOffVappTask(ManagedObjectReference vAppMor, int timeoutInMilliseconds)
        {
            var taskmor = VimService.PowerOffVApp_Task(vAppMor, force: true);
            InvokeIxdavanTaskCreatedAndWaitForTask(taskmor, timeoutInMilliseconds);
        }

        public void PowerOnVappTask(ManagedObjectReference vAppMor, int timeoutInMilliseconds)
        {
            var taskmor = VimService.PowerOnVApp_Task(vAppMor);
            InvokeIxdavanTaskCreatedAndWaitForTask(taskmor, timeoutInMilliseconds);
        }

        /// <summary>
        /// Shared tail of most task-starting methods. Listeners are told about the task before the
        /// wait begins, so they can track it while this thread is blocked. When omitted, the
        /// timeout defaults to -1 and no result handler is passed.
        /// </summary>
        private void InvokeIxdavanTaskCreatedAndWaitForTask(ManagedObjectReference taskmor, int timeoutInMilliseconds = -1, Action<Object> resultHandler = null)
        {
            InvokeIxdavanTaskCreated(taskmor);
            WaitForTask(taskmor, timeoutInMilliseconds, resultHandler);
        }

        /// <summary>
        /// The null check skips raising when nobody has registered; invoking an event with no
        /// listeners would throw NullReferenceException.
        /// </summary>
        private void InvokeIxdavanTaskCreated(ManagedObjectReference ixdavanTaskCreated)
        {
            if (IxdavanVCenterTaskCreatedEvent != null)
            {
                // Listeners receive only the reference's Value string and the local time from
                // DateTime.Now. Some callers pass references that are not tasks, such as alarms
                // and event collectors, and their values reach listeners in the same way.
                IxdavanVCenterTaskCreatedEvent(new IxdavanHypervisorTask(ixdavanTaskCreated.Value, DateTime.Now));
            }
        }

        /// <summary>
        /// Public so that callers who start tasks themselves, for example after
        /// EnterHostMaintenanceMode, can wait in the same way. Timeout and result handler go
        /// straight to ServiceUtilV25.WaitForTask.
        /// </summary>
        public void WaitForTask(ManagedObjectReference taskmor, int timeoutInMilliseconds, Action<Object> resultHandler)
        {
            ServiceUtilV25.WaitForTask(taskmor, resultHandler, timeoutInMilliseconds);
        }

        /// <summary>
        /// Private, so listeners can only be added through RegisterToIxdavanTaskCreated; nothing
        /// here removes them.
        /// </summary>
        private event Ixdavan.Zalrolin.Common.VirtualizationManager.Hypervisor.HandleIxdavanVCenterTaskCreatedDelegate IxdavanVCenterTaskCreatedEvent;
        /// <summary>
        /// Subscriptions only accumulate. Registering the same delegate twice makes it fire twice
        /// for each announced task.
        /// </summary>
        public void RegisterToIxdavanTaskCreated(Ixdavan.Zalrolin.Common.VirtualizationManager.Hypervisor.HandleIxdavanVCenterTaskCreatedDelegate func)
        {
            IxdavanVCenterTaskCreatedEvent += func;
        }

        #region PbmMethods
        /// <summary>
        /// The PBM members use the storage-policy endpoint built in the constructor rather than the
        /// SDK endpoint.
        /// </summary>
        public bool PbmExist => AppUtil.PbmExist;
        public bool PbmTestConnectivity()
        {
            return AppUtil.PbmTestConnectivity();
        }
        /// <summary>
        /// AppUtil is handed to the PBM helper along with the name filter, so the lookup can use
        /// both connections.
        /// </summary>
        public IEnumerable<PbmProfileWitHDataStoreInfo> GetStorageProfiles(IEnumerable<string> vcdSpNames)
        {
            return AppUtil.GetServicePbmUtil().GetStorageProfiles(AppUtil, vcdSpNames);
        }
        #endregion PbmMethods

        /// <summary>
        /// vApp and resource pool creation are synchronous calls that return the new object's
        /// reference directly. No event is raised and there is no wait.
        /// </summary>
        public ManagedObjectReference CreateVApp(ManagedObjectReference mor, string name, ResourceConfigSpec resSpec, VAppConfigSpec configSpec, ManagedObjectReference vmFolder)
        {
            return VimService.CreateVApp(mor, name, resSpec, configSpec, vmFolder);
        }

        public ManagedObjectReference CreateResourcePool(ManagedObjectReference mor, string name, ResourceConfigSpec spec)
        {
            return VimService.CreateResourcePool(mor, name, spec);
        }


        /// <summary>
        /// Destroys whatever managed entity the reference names and waits with the helper's default
        /// timeout. This matches Destroy_Task further down.
        /// </summary>
        public void DestroyTask(ManagedObjectReference task)
        {
            var taskmor = VimService.Destroy_Task(task);
            InvokeIxdavanTaskCreatedAndWaitForTask(taskmor);
        }

        public void MoveIntoResourcePool(ManagedObjectReference resourcePoolMor, ManagedObjectReference[] list)
        {
            VimService.MoveIntoResourcePool(resourcePoolMor, list);
        }

        public void UpdateVAppConfig(ManagedObjectReference mor, VAppConfigSpec spec)
        {
            VimService.UpdateVAppConfig(mor, spec);
        }

        public void DeselectVnicForNicType(ManagedObjectReference mor, string nicType, string device)
        {
            VimService.DeselectVnicForNicType(mor, nicType, device);
        }

        public void SelectVnicForNicType(ManagedObjectReference mor, string nicType, string device)
        {
            VimService.SelectVnicForNicType(mor, nicType, device);
        }

        #region VimGetters
        public ManagedObjectReference GetRootFolder()
        {
            return ServiceContent.rootFolder;
        }

        public ManagedObjectReference GetVCenterSettings()
        {
            return ServiceContent.setting;
        }
        /// <summary>
        /// The session's main property collector, distinct from collectors made by
        /// CreatePropertyCollector, which DestroyPropertyCollector removes.
        /// </summary>
        public ManagedObjectReference PropertyCollector => ServiceContent.propertyCollector;
        #endregion


        public ManagedObjectReference CreatePropertyCollector(ManagedObjectReference mor)
        {
            return VimService.CreatePropertyCollector(mor);
        }

        public void DestroyPropertyCollector(ManagedObjectReference mor)
        {
            VimService.DestroyPropertyCollector(mor);
        }

        /// <summary>
        /// Sets the page size right after creation and before returning the collector, so the first
        /// read already uses it. The overload further down without a page size leaves the server's
        /// setting.
        /// </summary>
        public ManagedObjectReference CreateCollectorForTasks(TaskFilterSpec filter, int tasksCollectorPageSize)
        {
            ManagedObjectReference taskCollectorMoref = VimService.CreateCollectorForTasks(ServiceContent.taskManager, filter);
            VimService.SetCollectorPageSize(taskCollectorMoref, tasksCollectorPageSize);
            return taskCollectorMoref;
        }

        public void DestroyCollector(ManagedObjectReference tasksCollector)
        {
            VimService.DestroyCollector(tasksCollector);
        }

        /// <summary>
        /// Registers the .vmx as a regular VM, with the template flag false, and waits with the
        /// default timeout. The return value is the task reference, not the VM, so the VM must be
        /// read from the task's result.
        /// </summary>
        public ManagedObjectReference RegisterVmTask(ManagedObjectReference vmFolder, string vmxPathWithDatastore, string vmName, ManagedObjectReference hostResourcePool, ManagedObjectReference host)
        {
            var taskmor = VimService.RegisterVM_Task(vmFolder, vmxPathWithDatastore, vmName, false, hostResourcePool, host);
            InvokeIxdavanTaskCreatedAndWaitForTask(taskmor);
            return taskmor;
        }

        public void UnregisterVM(ManagedObjectReference vm)
        {
            VimService.UnregisterVM(vm);
        }

        /// <summary>
        /// The timeout is taken in seconds and multiplied here, so 600 becomes 600000 ms. The
        /// product only fits in an int for values up to 2147483 seconds.
        /// </summary>
        public ManagedObjectReference CloneVmTask(ManagedObjectReference vmMor, string name, int timeoutInSec, ManagedObjectReference folderMor, VirtualMachineCloneSpec vmCloneSpec)
        {
            var taskmor = VimService.CloneVM_Task(vmMor, folderMor, name, vmCloneSpec);
            InvokeIxdavanTaskCreatedAndWaitForTask(taskmor, timeoutInSec * 1000);
            return taskmor;
        }

        /// <summary>
        /// Blocks until the snapshot task ends. The returned reference is the task; the snapshot
        /// itself is found in the task's result.
        /// </summary>
        public ManagedObjectReference CreateSnapshot_Task(ManagedObjectReference vmMor, string name, string description, bool memory, bool quiesce, int timeoutInSec = -1)
        {
            var taskmor = VimService.CreateSnapshot_Task(vmMor, name, description, memory, quiesce);
            //-1 will wait forever. 10 minutes = 10*60*1000.
            var milliseconds = timeoutInSec == -1 ? timeoutInSec : (timeoutInSec * 1000);
            // The ternary lets -1 through unchanged, while 300 becomes 300000 ms.
            InvokeIxdavanTaskCreatedAndWaitForTask(taskmor, milliseconds);
            return taskmor;
        }

        public ManagedObjectReference RevertToCurrentSnapshotTask(ManagedObjectReference vmMor, int timeoutInSec,
            ManagedObjectReference vmHostMor)
        {
            // The suppress-power-on choice is sent with its specified flag false, so the
            // serializer leaves it out of the request.
            var taskmor = VimService.RevertToCurrentSnapshot_Task(vmMor, vmHostMor, suppressPowerOn: false, suppressPowerOnSpecified: false);

            //-1 will wait forever. 10 minutes = 10*60*1000.
            int milliseconds = timeoutInSec * 1000;
            // The seconds value is multiplied directly, so 120 becomes 120000 ms.
            InvokeIxdavanTaskCreatedAndWaitForTask(taskmor, milliseconds);
            return taskmor;
        }

        /// <summary>
        /// Reset, suspend, power-off and power-on take milliseconds and forward the value
        /// unchanged, without any conversion.
        /// </summary>
        public void ResetVmTask(ManagedObjectReference vmMor, int timeoutInMilliseconds)
        {
            var taskmor = VimService.ResetVM_Task(vmMor);
            //-1 will wait forever. 10 minutes = 10*60*1000.
            InvokeIxdavanTaskCreatedAndWaitForTask(taskmor, timeoutInMilliseconds);
        }

        public void SuspendVmTask(ManagedObjectReference vmMor, int timeoutInMilliseconds)
        {
            var taskmor = VimService.SuspendVM_Task(vmMor);
            //-1 will wait forever. 10 minutes = 10*60*1000.
            InvokeIxdavanTaskCreatedAndWaitForTask(taskmor, timeoutInMilliseconds);
        }


        public void PowerOffVmTask(ManagedObjectReference vmMor, int timeoutInMilliseconds)
        {
            var taskmor = VimService.PowerOffVM_Task(vmMor);

            //-1 will wait forever. 10 minutes = 10*60*1000.
            InvokeIxdavanTaskCreatedAndWaitForTask(taskmor, timeoutInMilliseconds);
        }

        /// <summary>
        /// The host argument is passed straight to the server together with the VM.
        /// </summary>
        public void PowerOnVmTask(ManagedObjectReference vmMor, ManagedObjectReference host, int timeoutInMilliseconds)
        {
            var taskmor = VimService.PowerOnVM_Task(vmMor, host);

            //-1 will wait forever. 10 minutes = 10*60*1000.
            InvokeIxdavanTaskCreatedAndWaitForTask(taskmor, timeoutInMilliseconds);
        }
        public void ReconfigureAutostart(ManagedObjectReference mor, HostAutoStartManagerConfig spec)
        {
            VimService.ReconfigureAutostart(mor, spec);
        }

        public void ShutdownGuest(ManagedObjectReference vmMor)
        {
            VimService.ShutdownGuest(vmMor);
        }

        /// <summary>
        /// Goes through the file manager with false for both trailing flags. The seconds timeout is
        /// converted, so 900 becomes 900000 ms.
        /// </summary>
        public void MoveDatastoreFileTask(string sourceFile, ManagedObjectReference sourceDatacenter,
            string targetFile, ManagedObjectReference targetDatacenter, int timeoutInSeconds)
        {
            ManagedObjectReference fileManagerMoref = ServiceContent.fileManager;

            //Move snap0 from the replica to the VM folder on the target datastore
            ManagedObjectReference taskmor = VimService.MoveDatastoreFile_Task(fileManagerMoref, sourceFile,
                sourceDatacenter, targetFile, targetDatacenter, false, false);

            //-1 will wait forever. 10 minutes = 10*60*1000.
            int milliseconds = timeoutInSeconds * 1000;
            InvokeIxdavanTaskCreatedAndWaitForTask(taskmor, milliseconds);
        }

        /// <summary>
        /// Uses the virtual disk manager instead of the file manager, per the comment below. The
        /// seconds timeout is converted the same way as in MoveDatastoreFileTask.
        /// </summary>
        public void MoveVirtualDiskTask(string sourceFile, ManagedObjectReference sourceDatacenter,
            string targetFile, ManagedObjectReference targetDatacenter, int timeoutInSeconds)
        {
            // Use virtual disk manager when the file to move is a diff. Move using datastore manager resulted in a corrupted diff file
            ManagedObjectReference virtualDiskManagerMoref = ServiceContent.virtualDiskManager;

            //Move snap0 from the replica to the VM folder on the target datastore
            ManagedObjectReference taskmor = VimService.MoveVirtualDisk_Task(virtualDiskManagerMoref, sourceFile,
                sourceDatacenter, targetFile, targetDatacenter, false, true, null);

            //-1 will wait forever. 10 minutes = 10*60*1000.
            int milliseconds = timeoutInSeconds * 1000;
            InvokeIxdavanTaskCreatedAndWaitForTask(taskmor, milliseconds);
        }

        /// <summary>
        /// Datastore-level directory creation through the file manager, distinct from the guest
        /// overload further down. The two flags are forwarded as the value and its specified
        /// marker.
        /// </summary>
        public void MakeDirectory(string name, ManagedObjectReference datacenter, bool createParentDirectories, bool createParentDirectoriesSpecified)
        {
            ManagedObjectReference fileManagerMoref = ServiceContent.fileManager;
            VimService.MakeDirectory(fileManagerMoref, name, datacenter, createParentDirectories, createParentDirectoriesSpecified);
        }

        public void CopyDatastoreFileTask(string sourceFile, ManagedObjectReference sourceDatacenter,
            string targetFile, ManagedObjectReference targetDatacenter, bool overwriteFile)
        {
            ManagedObjectReference fileManagerMoref = ServiceContent.fileManager;
            // overwriteFile is sent both as the value and as its specified flag, so false leaves
            // the choice out of the request and true sends it set.
            ManagedObjectReference taskmor = VimService.CopyDatastoreFile_Task(fileManagerMoref, sourceFile,
                sourceDatacenter, targetFile, targetDatacenter, overwriteFile, overwriteFile);
            InvokeIxdavanTaskCreatedAndWaitForTask(taskmor);
        }

        /// <summary>
        /// Waits for the search to finish, then returns the task. The search results sit in the
        /// task's result, not in the return value.
        /// </summary>
        public ManagedObjectReference SearchDatastoreTask(HostDatastoreBrowserSearchSpec searchSpec,
            ManagedObjectReference datastoreBrowserMor, string diskFullName)
        {
            ManagedObjectReference taskMor = VimService.SearchDatastore_Task(datastoreBrowserMor, diskFullName, searchSpec);
            InvokeIxdavanTaskCreatedAndWaitForTask(taskMor);
            return taskMor;
        }

        /// <summary>
        /// Calls DeleteFile on whatever object the caller passes, with no wait.
        /// DeleteDatastoreFileTask below goes through the file manager and waits instead.
        /// </summary>
        public void DeleteFile(ManagedObjectReference mor, string datastorePath)
        {
            VimService.DeleteFile(mor, datastorePath);
        }

        /// <summary>
        /// The fullPath is resolved within datacenterMor, and the call waits with the default
        /// timeout.
        /// </summary>
        public void DeleteDatastoreFileTask(ManagedObjectReference datacenterMor, string fullPath)
        {
            ManagedObjectReference file_moref = ServiceContent.fileManager;

            ManagedObjectReference taskmor =
                VimService.DeleteDatastoreFile_Task(file_moref, fullPath, datacenterMor);

            InvokeIxdavanTaskCreatedAndWaitForTask(taskmor);
        }

        public string GetCookie(string url)
        {
            Cookie cookie = AppUtil.GetCookie(url);
            // Cookie.ToString gives the name=value form used in a Cookie header. If AppUtil
            // returns no cookie, this line throws NullReferenceException.
            return cookie.ToString();
        }

        /// <summary>
        /// Waits for creation with the default timeout and returns the task reference. The new VM
        /// appears in the task's result.
        /// </summary>
        public ManagedObjectReference CreateVM_Task(ManagedObjectReference vmDestinationFolder, VirtualMachineConfigSpec vmConfigSpec, ManagedObjectReference resourcePoolMor, ManagedObjectReference hostMor)
        {
            ManagedObjectReference mor = VimService.CreateVM_Task(vmDestinationFolder, vmConfigSpec, resourcePoolMor, hostMor);
            InvokeIxdavanTaskCreatedAndWaitForTask(mor);
            return mor;
        }

        public void UpgradeVM_Task(ManagedObjectReference vmMor)
        {
            // The null second argument leaves the target hardware version unspecified.
            ManagedObjectReference mor = VimService.UpgradeVM_Task(vmMor, null);
            InvokeIxdavanTaskCreatedAndWaitForTask(mor);
        }

        /// <summary>
        /// Create VirtualMachineConfigSpec for VRA VM.
        /// </summary>
        /// <param name="vmName">VM name</param>
        /// <param name="datastoreName">Datastore name where configuration files will be placed within a subfolder as the VM with same name.</param>
        /// <param name="volSizeMb">Size in megabytes of the VM scratch disk.</param>
        /// <param name="computeResourceMor">Compute resource mor for VM placement (will take default resourse pool of the compute resource).</param>
        /// <param name="hostMor">MOR of ESXi host for VM placement.</param>
        /// <param name="scsiShareBusMode">The SCSI controller sharing mode for test or recovery during migration</param>
        /// <returns>VirtualMachineConfigSpec for VRA VM.</returns>
        public VirtualMachineConfigSpec CreateVmConfigSpec(string vmName, string datastoreName, int volSizeMb, 
            ManagedObjectReference computeResourceMor, ManagedObjectReference hostMor, VirtualSCSISharing scsiShareBusMode)
        {
            // A fresh VMUtilsV25 is built over the same AppUtil on every call, so no state carries
            // over between calls.
            VMUtilsV25 vmUtilsV25 = new VMUtilsV25(AppUtil);
            var cfgSpec = vmUtilsV25.createVmConfigSpec(vmName, datastoreName, volSizeMb, computeResourceMor, hostMor, scsiShareBusMode);
            return cfgSpec;
        }

        /// <summary>
        /// This is similar to CreateVM_Task, but instead of creating a standalone virtual machine, the virtual machine will be created as a child of the specified virtual application.
        /// </summary>
        public ManagedObjectReference CreateChildVM_Task(ManagedObjectReference host, ManagedObjectReference vAppMor, VirtualMachineConfigSpec vmConfigSpec)
        {
            // Argument order differs from the service call: host comes first here but last in
            // CreateChildVM_Task.
            ManagedObjectReference mor = VimService.CreateChildVM_Task(vAppMor, vmConfigSpec, host);
            InvokeIxdavanTaskCreatedAndWaitForTask(mor);
            return mor;
        }

        public void ConfigureStorageDrsForPod_Task(ManagedObjectReference storagePod, StorageDrsConfigSpec spec)
        {
            // Goes through the storage resource manager with true as the final argument, and waits
            // with the default timeout.
            ManagedObjectReference taskMor = VimService.ConfigureStorageDrsForPod_Task(ServiceContent.storageResourceManager, storagePod, spec, true);
            InvokeIxdavanTaskCreatedAndWaitForTask(taskMor);
        }

        /// <summary>
        /// Same server call as DestroyTask above; both wait with the default timeout.
        /// </summary>
        public void Destroy_Task(ManagedObjectReference vmMor)
        {
            ManagedObjectReference mor = VimService.Destroy_Task(vmMor);
            InvokeIxdavanTaskCreatedAndWaitForTask(mor);
        }

        /// <summary>
        /// Works on any managed entity the reference names, not only VMs, and waits with the
        /// default timeout.
        /// </summary>
        public void Rename_Task(ManagedObjectReference vmMor, string vmNewName)
        {
            ManagedObjectReference mor = VimService.Rename_Task(vmMor, vmNewName);
            InvokeIxdavanTaskCreatedAndWaitForTask(mor);
        }

        public void RemoveAllSnapshots_Task(ManagedObjectReference vmMor, int timeout)
        {
            // The timeout is forwarded without conversion, so callers pass milliseconds.
            var taskMor = VimService.RemoveAllSnapshots_Task(vmMor, true, false);
            InvokeIxdavanTaskCreatedAndWaitForTask(taskMor, timeout);
        }

        public void ReconfigVM_Task(ManagedObjectReference vmMor, VirtualMachineConfigSpec vmConfigSpec)
        {
            // Waits with the default timeout, so a failed reconfiguration shows up through the
            // wait.
            ManagedObjectReference mor = VimService.ReconfigVM_Task(vmMor, vmConfigSpec);
            InvokeIxdavanTaskCreatedAndWaitForTask(mor);
        }

        /// <summary>
        /// Returns the task without raising the task-created event and without waiting. As the
        /// comment below says, the caller has to wait, for example through WaitForTask.
        /// </summary>
        public ManagedObjectReference EnterHostMaintenanceMode(ManagedObjectReference hostMor)
        {
            //no entermaintenance_task didn't waitforupdate (or something), so it seemed to not finish at all (stuck)
            //need to entermaintenancemode_task and waitforcompletion after it
            return VimService.EnterMaintenanceMode_Task(hostMor, 0, false, false, null);
        }

        /// <summary>
        /// Same pattern as entering maintenance mode: it only starts the task and hands back the
        /// reference, with a fixed 0 argument.
        /// </summary>
        public ManagedObjectReference ExitHostMaintenanceMode(ManagedObjectReference hostMor)
        {
            //no exitmaintenance_task didn't waitforupdate (or something), so it seemed to not finish at all (stuck)
            //need to exitmaintenancemode_task and waitforcompletion after it
            return VimService.ExitMaintenanceMode_Task(hostMor, 0);
        }

        /// <summary>
        /// Creates the child folder synchronously and returns its reference. No event is raised.
        /// </summary>
        public ManagedObjectReference CreateFolder(ManagedObjectReference parentFolder, string folderName)
        {
            return VimService.CreateFolder(parentFolder, folderName);
        }

        public void DestroyDatastoreFolder(ManagedObjectReference folder)
        {
            ManagedObjectReference taskmor = VimService.Destroy_Task(folder);
            // Announces the task but returns without waiting, so the folder may still exist when
            // this method returns.
            InvokeIxdavanTaskCreated(taskmor);
        }

        public void MoveDatastoreToFolder(ManagedObjectReference datastore, ManagedObjectReference toFolder)
        {
            // Wraps the datastore in a one-element array because the move call takes a list. Like
            // DestroyDatastoreFolder, it announces the task without waiting.
            ManagedObjectReference taskmor = VimService.MoveIntoFolder_Task(toFolder, new[] { datastore });
            InvokeIxdavanTaskCreated(taskmor);
        }

        public void RefreshStorageSystem(ManagedObjectReference hostStorageSystem)
        {
            VimService.RefreshStorageSystem(hostStorageSystem);
        }

        public void PromoteDisks_Task(ManagedObjectReference vmMor)
        {
            // The true and null arguments are fixed for every call, and the wait uses the default
            // timeout.
            ManagedObjectReference mor = VimService.PromoteDisks_Task(vmMor, true, null);
            InvokeIxdavanTaskCreatedAndWaitForTask(mor);
        }

        public DiskChangeInfo QueryChangedDiskAreas(ManagedObjectReference mor, ManagedObjectReference snapshot, int deviceKey, long startOffset, string changeId)
        {
            // Synchronous query. deviceKey, startOffset and changeId are forwarded unchanged, and
            // the result comes back directly.
            return VimService.QueryChangedDiskAreas(mor, snapshot, deviceKey, startOffset, changeId);
        }

        public void RemoveSnapshot_Task(ManagedObjectReference snapMor)
        {
            // The three flag values are fixed, and the wait uses the default timeout.
            ManagedObjectReference mor = VimService.RemoveSnapshot_Task(snapMor, false, true, false);
            InvokeIxdavanTaskCreatedAndWaitForTask(mor);
        }

        public void MigrateVM_Task(ManagedObjectReference vmMor, ManagedObjectReference hostMor, ManagedObjectReference resourcePool, int timeout)
        {
            // Priority and expected power state are fixed, and the timeout is forwarded as
            // milliseconds without conversion.
            var mor = VimService.MigrateVM_Task(vmMor, resourcePool, hostMor, VirtualMachineMovePriority.defaultPriority, VirtualMachinePowerState.poweredOn, false);
            InvokeIxdavanTaskCreatedAndWaitForTask(mor, timeout);
        }

        public ManagedObjectReference RelocateVM_Task(ManagedObjectReference vmMor, VirtualMachineRelocateSpec spec, int timeoutInMilliseconds = -1, BasicsReportTaskStatusSettings reportSettings = null)
        {
            ManagedObjectReference taskmor = VimService.RelocateVM_Task(vmMor, spec, VirtualMachineMovePriority.defaultPriority, false);

            // Only when report settings are given, the timer fires at once (due time 0) and then
            // every PollIntervalMs on thread-pool threads. Each tick reads the task's info and
            // hands it to ReportStatusFunc, so 5000 gives reports at 0 s, 5 s, 10 s and so on.
            var taskStatusQueryTimer = reportSettings == null ? null : new System.Threading.Timer(obj =>
            {
                var t = GetDynamicProperty<TaskInfo>(taskmor, "info");
                reportSettings.ReportStatusFunc(t);
            }, null, 0, reportSettings.PollIntervalMs);

            // Blocks the calling thread while the timer keeps reporting in the background. The
            // wait, not the timer, decides when this method returns.
            InvokeIxdavanTaskCreatedAndWaitForTask(taskmor, timeoutInMilliseconds);

            // Stops further ticks when settings were given. A callback that is already running may
            // still finish after Dispose returns.
            taskStatusQueryTimer?.Dispose();

            return taskmor;
        }

        public void RebootHost_Task(ManagedObjectReference hostMor, bool force)
        {
            // Reboot and shutdown pass force through and wait with the default timeout.
            ManagedObjectReference mor = VimService.RebootHost_Task(hostMor, force);
            InvokeIxdavanTaskCreatedAndWaitForTask(mor);
        }

        public void ShutdownHost_Task(ManagedObjectReference hostMor, bool force)
        {
            ManagedObjectReference mor = VimService.ShutdownHost_Task(hostMor, force);
            InvokeIxdavanTaskCreatedAndWaitForTask(mor);
        }

        public ManagedObjectReference GetMoRefProp(ManagedObjectReference objMor, string propName)
        {
            // Reads a property whose value is itself a managed-object reference.
            return ServiceUtilV25.GetMoRefProp(objMor, propName);
        }

        public TaskInfo CreateTask(ManagedObjectReference obj, string taskTypeId, string initiatedBy, bool cancelable, string parentTaskKey)
        {
            TaskInfo taskInfo = VimService.CreateTask(ServiceContent.taskManager, obj, taskTypeId, initiatedBy, cancelable, parentTaskKey);
            // Listeners hear about the new task, but nothing waits, since the caller drives the
            // task through SetTaskState, SetTaskDescription and UpdateProgress.
            InvokeIxdavanTaskCreated(taskInfo.task);
            return taskInfo;
        }

        public void SetTaskState(ManagedObjectReference task, TaskInfoState state, object result, LocalizedMethodFault fault)
        {
            // Result and fault are passed to the server as given.
            VimService.SetTaskState(task, state, result, fault);
        }

        public void SetTaskDescription(ManagedObjectReference task, LocalizableMessage description)
        {
            VimService.SetTaskDescription(task, description);
        }

        public void CancelTask(ManagedObjectReference task)
        {
            // Only requests cancellation and returns without waiting for the task to stop.
            VimService.CancelTask(task);
        }

        public void UpdateProgress(ManagedObjectReference task, int percentDone)
        {
            // percentDone is forwarded without any range check here.
            VimService.UpdateProgress(task, percentDone);
        }


        public void VimUpdateConfig(ManagedObjectReference mor, string name, ResourceConfigSpec config)
        {
            VimService.UpdateConfig(mor, name, config);
        }
        public void RegisterExtension(Extension ext)
        {
            // Registration sends the whole Extension object, whereas FindExtension and
            // UnregisterPlugin address the extension only by c_pluginKey.
            ManagedObjectReference extensionManagerMor = ServiceContent.extensionManager;

            VimService.RegisterExtension(extensionManagerMor, ext);
        }

        #region alarms

        public ManagedObjectReference[] GetAlarms()
        {
            var servMor = ServiceContent.alarmManager;
            // Alarm queries and creation use the connection's root entity, so they act on alarms
            // defined at that level.
            return VimService.GetAlarm(servMor, AppUtil._connection.Root);
        }

        public AlarmState[] GetAlarmState()
        {
            var servMor = ServiceContent.alarmManager;
            return VimService.GetAlarmState(servMor, AppUtil._connection.Root);
        }

        public void RemoveAlarm(ManagedObjectReference alarm)
        {
            VimService.RemoveAlarm(alarm);
        }

        public ManagedObjectReference CreateAlarm(AlarmSpec alarmSpec)
        {
            var servMor = ServiceContent.alarmManager;
            var alarmMor = VimService.CreateAlarm(servMor, AppUtil._connection.Root, alarmSpec);
            // Listeners get the new alarm's reference value through the task-created event,
            // although no task is involved.
            InvokeIxdavanTaskCreated(alarmMor);
            return alarmMor;
        }

        #endregion alarms

        public void UnregisterPlugin()
        {
            var extensionManagerMor = ServiceContent.extensionManager;

            // Removes the extension registered under c_pluginKey through the extension manager.
            VimService.UnregisterExtension(extensionManagerMor, c_pluginKey);
        }

        /// <summary>
        /// Find registered extension via MOR.
        /// </summary>
        /// <returns>Extension object or NULL if not found.</returns>
        public Extension FindExtension()
        {
            ManagedObjectReference extensionManagerMor = ServiceContent.extensionManager;

            return VimService.FindExtension(extensionManagerMor, c_pluginKey);
        }

        public void InstallHostPatchV2_Task(Action<object> resultHander, ManagedObjectReference hostPatchManagerMor, string[] metadataUrals,
            string[] offlineBundleUrls, string[] vibUrls, HostPatchManagerPatchManagerOperationSpec hostPatchManagerPatchManagerOperationSpec)
        {
            // Starts the install with the caller's URL lists and spec unchanged.
            var taskmor = VimService.InstallHostPatchV2_Task(hostPatchManagerMor, metadataUrals, offlineBundleUrls, vibUrls, hostPatchManagerPatchManagerOperationSpec);
            // The task id is logged before the potentially long wait, so a running install can be
            // traced.
            m_logger.Info("Host patch Installation task started. MOR ID {0}", taskmor.Value);

            // Waits with the default timeout and passes resultHander on, so the handler receives
            // the task result through WaitForTask.
            InvokeIxdavanTaskCreatedAndWaitForTask(taskmor, resultHandler: resultHander);
        }

        public ManagedObjectReference QueryHostPatch_Task(ManagedObjectReference hostPatchManagerMor, HostPatchManagerPatchManagerOperationSpec hostPatchManagerPatchManagerOperationSpec)
        {
            // Waits for the query to finish and returns the task, whose result holds the query
            // output.
            var taskmor = VimService.QueryHostPatch_Task(hostPatchManagerMor, hostPatchManagerPatchManagerOperationSpec);

            InvokeIxdavanTaskCreatedAndWaitForTask(taskmor);
            return taskmor;
        }

        public void UninstallHostPatch_Task(ManagedObjectReference hostPatchManagerMor, string[] bulletinIds, HostPatchManagerPatchManagerOperationSpec hostPatchManagerPatchManagerOperationSpec)
        {
            // Waits for the uninstall with the default timeout; bulletinIds and spec are forwarded
            // unchanged.
            var taskmor = VimService.UninstallHostPatch_Task(hostPatchManagerMor, bulletinIds, hostPatchManagerPatchManagerOperationSpec);

            InvokeIxdavanTaskCreatedAndWaitForTask(taskmor);
        }

        public void UpdateModuleOptionString(ManagedObjectReference mor, string name, string options)
        {
            VimService.UpdateModuleOptionString(mor, name, options);
        }

        public DiagnosticManagerLogDescriptor[] VimQueryDescriptions(ManagedObjectReference hostMor)
        {
            ManagedObjectReference diagManagerMor = ServiceContent.diagnosticManager;
            // Lists log descriptors through the diagnostic manager for the given host reference.
            return VimService.QueryDescriptions(diagManagerMor, hostMor);

        }

        public ManagedObjectReference GenerateLogBundles_Task(Dictionary<ManagedObjectReference, string> morToOutputFile, bool optionalVcenterLogsPathHasValue)
        {
            var diagnosticManagerMor = ServiceContent.diagnosticManager;
            // Only the dictionary's keys go to the server, in the order the dictionary enumerates
            // them. The flag is sent as the second argument.
            var taskmor = VimService.GenerateLogBundles_Task(diagnosticManagerMor, optionalVcenterLogsPathHasValue, morToOutputFile.Keys.ToArray());
            // Announces the task but does not wait, so the caller must track completion through
            // the returned reference.
            InvokeIxdavanTaskCreated(taskmor);
            return taskmor;
        }

        public int Timeout
        {
            get
            {
                // Forwards to the binding's own timeout. Because VimService is looked up on each
                // access, the value read or written belongs to whichever service object AppUtil
                // returns at that moment.
                return VimService.Timeout;
            }
            set
            {
                VimService.Timeout = value;
            }
        }

        public DiagnosticManagerLogHeader BrowseDiagnosticLog(ManagedObjectReference host, string key, int start, bool startSpecified, int lines, bool linesSpecified
    )
        {
            ManagedObjectReference diagManagerMor = ServiceContent.diagnosticManager;

            // start and lines each come with their own specified flag, so passing false leaves
            // that value out of the request.
            return VimService.BrowseDiagnosticLog(diagManagerMor, host, key, start, startSpecified, lines, linesSpecified);
        }

        public void UpdateServicePolicy(ManagedObjectReference mor, string id, string policy)
        {
            // The service and firewall-ruleset calls take the host-side manager reference from the
            // caller rather than from ServiceContent.
            VimService.UpdateServicePolicy(mor, id, policy);
        }

        public void StartService(ManagedObjectReference mor, string id)
        {
            VimService.StartService(mor, id);
        }

        public void StopService(ManagedObjectReference mor, string id)
        {
            VimService.StopService(mor, id);
        }

        public void EnableRuleset(ManagedObjectReference mor, string id)
        {
            VimService.EnableRuleset(mor, id);
        }

        public void DisableRuleset(ManagedObjectReference mor, string id)
        {
            VimService.DisableRuleset(mor, id);
        }

        public void EnterLockdownMode(ManagedObjectReference mor)
        {
            // The lockdown calls act directly on the reference the caller passes and return once
            // the server answers.
            VimService.EnterLockdownMode(mor);
        }

        public void ExitLockdownMode(ManagedObjectReference mor)
        {
            VimService.ExitLockdownMode(mor);
        }

        /// <summary>
        /// Exposed so callers can make their own authorization-manager calls against the same
        /// session.
        /// </summary>
        public ManagedObjectReference AuthorizationManager => ServiceContent.authorizationManager;

        /// <summary>
        /// Post an event.
        /// </summary>
        public void PostEvent(TaskInfo taskInfo, EventEx eventEx)
        {
            ManagedObjectReference eventManagerMor = ServiceContent.eventManager;
            // Posts through the event manager; the task info is sent alongside the event.
            VimService.PostEvent(eventManagerMor, eventEx, taskInfo);
        }


        /// <summary>
        /// Read next events on event collector
        /// </summary>
        /// <param name="collectorMor">collector managedObject reference</param>
        /// <param name="eventCollectionPageSize">indicates the max number of events to read</param>
        public Event[] ReadNextEvents(ManagedObjectReference collectorMor, int eventCollectionPageSize)
        {
            // Returns at most eventCollectionPageSize events, read from the collector's current
            // position onward.
            return VimService.ReadNextEvents(collectorMor, eventCollectionPageSize);
        }

        /// <summary>
        /// Rewind managed collector.
        /// </summary>
        /// <param name="collectorMor">managed collector MOR</param>
        public void RewindCollector(ManagedObjectReference collectorMor)
        {
            // Resets the collector so reading can start again from the beginning.
            VimService.RewindCollector(collectorMor);
        }

        /// <summary>
        /// Create collector for the events that match the filter spec.
        /// </summary>
        /// <param name="filter">the filter spec</param>
        /// <returns>collector MOR</returns>
        public ManagedObjectReference CreateCollectorForEvents(EventFilterSpec filter)
        {
            ManagedObjectReference eventManagerMor = ServiceContent.eventManager;
            ManagedObjectReference eventMor = VimService.CreateCollectorForEvents(eventManagerMor, filter);
            // Listeners receive the collector's reference value through the task-created event,
            // although the collector is not a task.
            InvokeIxdavanTaskCreated(eventMor);
            return eventMor;
        }

        public UpdateSet CheckForUpdates(ManagedObjectReference pcMor, string version)
        {
            // Returns what has changed since version without blocking, unlike WaitForUpdates
            // below, which blocks until there is a change.
            return VimService.CheckForUpdates(pcMor, version);
        }

        public UpdateSet WaitForUpdates(ManagedObjectReference pcMor, string version)
        {
            return VimService.WaitForUpdates(pcMor, version);
        }

        public void CancelWaitForUpdates(ManagedObjectReference pcMor)
        {
            // Interrupts a WaitForUpdates call that is blocked on the same property collector.
            VimService.CancelWaitForUpdates(pcMor);
        }

        public ManagedObjectReference CreateFilter(ManagedObjectReference pcMor, PropertyFilterSpec filterSpec, bool partialUpdates)
        {
            // Creates a filter on the given collector; filterSpec and partialUpdates are forwarded
            // unchanged. DestroyPropertyFilter removes it again.
            return VimService.CreateFilter(pcMor, filterSpec, partialUpdates);
        }
        public void DestroyPropertyFilter(ManagedObjectReference pfs)
        {
            VimService.DestroyPropertyFilter(pfs);
        }

        public void ReconfigureComputeResource_Task(ManagedObjectReference computeResourceMor, ClusterConfigSpecEx config)
        {
            // Passes true as the final argument and waits with the default timeout.
            ManagedObjectReference taskmor = VimService.ReconfigureComputeResource_Task(computeResourceMor, config, true);
            InvokeIxdavanTaskCreatedAndWaitForTask(taskmor);
        }

        public ManagedObjectReference CreateCollectorForTasks(TaskFilterSpec filter)
        {
            // Leaves the page size as it is; use the two-argument overload above when a specific
            // size is needed.
            ManagedObjectReference tasksCollector = VimService.CreateCollectorForTasks(ServiceContent.taskManager, filter);
            return tasksCollector;
        }

        public TaskInfo[] ReadNextTasks(ManagedObjectReference collector, int max)
        {
            // Reads at most max tasks from the collector.
            return VimService.ReadNextTasks(collector, max);
        }

        /// <summary>
        /// To get server time.
        /// </summary>
        /// <returns>server time as DateTime instance</returns>
        public DateTime GetServerTime()
        {
            // Uses the service-instance reference from the connection rather than a ServiceContent
            // field.
            ManagedObjectReference servRef = AppUtil._connection.ServiceRef;
            DateTime serverTime = VimService.CurrentTime(servRef);
            return serverTime;
        }

        /// <summary>
        /// Refresh datastore (FileSystemStorage).
        /// </summary>
        /// <param name="datastoreMor">datastore MOR</param>
        public void RefreshDatastore(ManagedObjectReference datastoreMor)
        {
            VimService.RefreshDatastore(datastoreMor);
        }

        /// <summary>
        /// Refresh datastore storage info (NasDatastoreInfo, LocalDatastoreInfo).
        /// </summary>
        /// <param name="datastoreMor">datastore MOR</param>
        public void RefreshDatastoreStorageInfo(ManagedObjectReference datastoreMor)
        {
            VimService.RefreshDatastoreStorageInfo(datastoreMor);
        }

        /// <summary>
        /// Refresh datastore (FileSystemStorage) async
        /// </summary>
        public void RefreshDatastoreAsync(ManagedObjectReference datastoreMor, object userState)
        {
            // Returns at once; completion is reported through RefreshDatastoreCompleted on the
            // binding, which RegisterRefreshDatastoreComplete subscribes to.
            VimService.RefreshDatastoreAsync(datastoreMor, userState);
        }

        /// <summary>
        /// Register a handler to perform after refresh datastore async finished
        /// </summary>
        /// <param name="refreshDatastoreAsyncComplete">handler delegate</param>
        public void RegisterRefreshDatastoreComplete(RefreshDatastoreCompletedEventHandler refreshDatastoreAsyncComplete)
        {
            // The handler is attached to the VimService object returned at registration time. It
            // only hears completions raised by that object.
            VimService.RefreshDatastoreCompleted += refreshDatastoreAsyncComplete;
        }

        /// <summary>
        /// Returns information about iSCSI ports that can potentially be bound to one iSCSI HBA.
        /// (syntax sample reference: InternetScsiTargetTransport attribute "type")
        /// </summary>
        public IscsiPortInfo[] QueryBoundVnics(ManagedObjectReference v, string hbaDevice)
        {
            return VimService.QueryBoundVnics(v, hbaDevice);
        }

        public void UpdatePortGroup(ManagedObjectReference networkSystem, string name, HostPortGroupSpec portGroupSpec)
        {
            // Standard port group calls are synchronous, while the distributed port group
            // reconfiguration below runs as a task and waits.
            VimService.UpdatePortGroup(networkSystem, name, portGroupSpec);
        }

        public void ReconfigureDVPortgroup_Task(ManagedObjectReference virtualPortGroup, DVPortgroupConfigSpec spec)
        {
            ManagedObjectReference task = VimService.ReconfigureDVPortgroup_Task(virtualPortGroup, spec);
            InvokeIxdavanTaskCreatedAndWaitForTask(task);
        }

        public void AddPortGroup(ManagedObjectReference hostNetworkSystem, HostPortGroupSpec newPortGroupSpec)
        {
            VimService.AddPortGroup(hostNetworkSystem, newPortGroupSpec);
        }

        public void RemovePortGroup(ManagedObjectReference hostNetworkSystem, string name)
        {
            VimService.RemovePortGroup(hostNetworkSystem, name);
        }

        public ManagedObjectReference ImportVApp(ManagedObjectReference resourcePoolMor, ImportSpec importSpec,
            ManagedObjectReference folderMor, ManagedObjectReference hostMor)
        {
            // Returns the import lease reference. The caller then reports progress and completes
            // or aborts the lease through the three lease methods below.
            return VimService.ImportVApp(resourcePoolMor, importSpec, folderMor, hostMor);
        }

        public void HttpNfcLeaseProgress(ManagedObjectReference httpNfcLeaseMor, int percent)
        {
            VimService.HttpNfcLeaseProgress(httpNfcLeaseMor, percent);
        }

        public void HttpNfcLeaseAbort(ManagedObjectReference httpNfcLeaseMor, LocalizedMethodFault fault)
        {
            VimService.HttpNfcLeaseAbort(httpNfcLeaseMor, fault);
        }

        public void HttpNfcLeaseComplete(ManagedObjectReference httpNfcLeaseMor)
        {
            VimService.HttpNfcLeaseComplete(httpNfcLeaseMor);
        }

        public OvfCreateImportSpecResult CreateImportSpec(ManagedObjectReference ovfManagerMor, string ovfDescriptor,
            ManagedObjectReference resourcePoolMor, ManagedObjectReference datastoreMor, OvfCreateImportSpecParams importSpecParams)
        {
            return VimService.CreateImportSpec(ovfManagerMor, ovfDescriptor, resourcePoolMor, datastoreMor, importSpecParams);
        }

        /// <summary>
        /// The OVF manager reference that callers pass to CreateImportSpec.
        /// </summary>
        public ManagedObjectReference OvfManager => ServiceContent.ovfManager;

        public CookieCollection GetCookies(Uri uri)
        {
            // Reads from the same cookie container that the CookieContainer property exposes.
            return VimService.CookieContainer.GetCookies(uri);
        }

        /// <summary>
        /// Get virtual nic net config for
        /// </summary>
        public VirtualNicManagerNetConfig QueryNetConfig(ManagedObjectReference virtualNicManager, string nicType)
        {
            return VimService.QueryNetConfig(virtualNicManager, nicType);
        }

        public OpaqueNetworkSummary GetOpaqueNetworkSummary(ManagedObjectReference opaqueNetworkMor)
        {
            // A summary of a different type throws InvalidCastException at this cast; a null
            // summary is returned as null.
            var opaqueNetworkSummary = (OpaqueNetworkSummary)ServiceUtilV25.GetDynamicProperty(opaqueNetworkMor, "summary");
            return opaqueNetworkSummary;
        }

        public IEnumerable<OpaqueNetworkEntityInformation> GetOpaqueNetworkEntities(ManagedObjectReference rootNetworkFolder)
        {
            // Only a SoapException is caught below; any other failure propagates to the caller.
            try
            {
                List<OpaqueNetworkEntityInformation> listToReturn = new List<OpaqueNetworkEntityInformation>();
                // Walks the whole tree under rootNetworkFolder with full traversal and asks only
                // for OpaqueNetwork objects with three properties.
                var mors = ServiceUtilV25.GetDecendentMoRefsForMultipleTypes(rootNetworkFolder,
                    new Dictionary<string, string[]>
                {
                    {"OpaqueNetwork", new[] {"name", "parent", "summary"}}
                }, TraversalFlags.FullTraversal).ToArray();
                foreach (var objProp in mors)
                {
                    // Index 0 holds the reference, and indices 1 to 3 follow the order "name",
                    // "parent", "summary" requested above. Reordering that array would break these
                    // casts.
                    var objPropArr = (object[])objProp;
                    ManagedObjectReference moref = (ManagedObjectReference)objPropArr[0];
                    string name = (string)objPropArr[1];
                    ManagedObjectReference parentMor = (ManagedObjectReference)objPropArr[2];
                    object summaryObj = objPropArr[3];
                    
                    // The parent reference is passed for two of the constructor's arguments.
                    listToReturn.Add(new OpaqueNetworkEntityInformation(moref, parentMor, parentMor, name, summaryObj));
                }
                return listToReturn;
            }
            catch (SoapException ex)
            {
                // A SOAP fault, for example when the server does not know the OpaqueNetwork type,
                // is logged at Info level and turned into an empty list.
                m_logger.Info(ex, "Opaque network type is not supported by VC");
                return new List<OpaqueNetworkEntityInformation>();
            }
        }

        /// <summary>
        /// Every read fetches the process manager from the guest operations manager, which adds one
        /// server round trip to each guest-process call.
        /// </summary>
        private ManagedObjectReference GuestProcessManager
            => GetDynamicProperty<ManagedObjectReference>(ServiceContent.guestOperationsManager, "processManager");

        /// <summary>
        /// Run a program on a vm's guest os. Keep in mind, it might need to wait until it has returned. Make sure to use the 'working directory' 
        /// </summary>
        /// <param name="workingDirectory">setting this to something other than behaves more like process.start on the guest os. Otherwise synchronous and returns exit code.</param>
        /// <returns>process id</returns>
        public long RunProcess(ManagedObjectReference vmMor, GuestAuthentication auth, string programPath, string programArguments, string workingDirectory)
        {
            // Path, arguments and working directory are sent as given, and the server's process id
            // is returned.
            var programSpec = new GuestProgramSpec { programPath = programPath, arguments = programArguments, workingDirectory = workingDirectory};
            return VimService.StartProgramInGuest(GuestProcessManager, vmMor, auth, programSpec);
        }

        public GuestProcessInfo GetProcess(ManagedObjectReference vmMor, GuestAuthentication auth, long processId)
        {
            // Asks only for the one pid. FirstOrDefault then picks the single match, if there is
            // one.
            var guestProcessInfo = VimService.ListProcessesInGuest(GuestProcessManager, vmMor, auth, new [] {processId}).ToList();
            var processInfo = guestProcessInfo.FirstOrDefault();

            // A missing process is logged at Info level and raised as a plain Exception naming
            // both the pid and the VM.
            if (processInfo == null)
            {
                var msg = $"process {processId} was not found on vm {vmMor.Value}";
                m_logger.Info(msg);
                throw new Exception(msg);
            }

            return processInfo;
        }
        
        public PerfMetricId[] QueryAvailablePerfMetric(ManagedObjectReference moref, int intervalInSeconds)
        {
            // Begin and end times are sent with their specified flags false, so the serializer
            // omits them and only the interval, marked specified, narrows the query.
            DateTime beginTime = DateTime.MinValue;
            return VimService.QueryAvailablePerfMetric(ServiceContent.perfManager, moref,
                beginTime, false,
                beginTime, false, intervalInSeconds, true);
        }

        public PerfCounterInfo[] QueryPerfCounter(Int32[] metricIds)
        {
            // metricIds are forwarded to the perf manager, which returns the matching counter
            // descriptions.
            return VimService.QueryPerfCounter(ServiceContent.perfManager, metricIds);
        }

        public PerfEntityMetricBase[] QueryPerf(List<PerfQuerySpec> querySpecs)
        {
            // The list is copied to an array for the call, so later changes to querySpecs do not
            // affect the request.
            return VimService.QueryPerf(ServiceContent.perfManager, querySpecs.ToArray());
        }

        /// <summary>
        /// Same per-call lookup as GuestProcessManager, so each guest-file call also makes one
        /// extra round trip.
        /// </summary>
        private ManagedObjectReference GuestFileManager
            => GetDynamicProperty<ManagedObjectReference>(ServiceContent.guestOperationsManager, "fileManager");

        public FileTransferInformation BeginDownloadFile(ManagedObjectReference vmMor, GuestAuthentication auth, string guestFilePath)
        {
            // Only starts the transfer. The returned information tells the caller where to fetch
            // the file's content.
            return VimService.InitiateFileTransferFromGuest(GuestFileManager, vmMor, auth, guestFilePath);
        }

        /// <summary>
        /// Returns the URL string the caller uploads to; this call does not send the file content.
        /// </summary>
        public string BeginUploadFile(ManagedObjectReference vmMor, GuestAuthentication auth, string guestFilePath, GuestFileAttributes guestFileAttributes,
            long fileSize, bool overwriteExisting)
        {
            // this method is done async fashion
            return VimService.InitiateFileTransferToGuest(GuestFileManager, vmMor, auth, guestFilePath, guestFileAttributes, fileSize, overwriteExisting);
        }

        public GuestListFileInfo ListFiles(ManagedObjectReference vmMor, GuestAuthentication auth, string guestDirectoryPath, int? skip, int? take, string searchPattern)
        {
            // Each nullable becomes a value plus a specified flag. A null skip sends 0 with the
            // flag false, while a skip of 20 sends 20 with the flag true. A null searchPattern
            // becomes ".*", a regular expression that matches every name.
            return VimService.ListFilesInGuest(GuestFileManager, vmMor, auth, guestDirectoryPath, skip ?? 0, skip.HasValue, take ?? 0, take.HasValue, searchPattern ?? ".*");
        }

        public void MoveFile(ManagedObjectReference vmMor, GuestAuthentication auth, string sourceGuestFilePath, string destinationGuestFilePath, bool overwriteExisting)
        {
            VimService.MoveFileInGuest(GuestFileManager, vmMor, auth, sourceGuestFilePath, destinationGuestFilePath, overwriteExisting);
        }

        public void DeleteFile(ManagedObjectReference vmMor, GuestAuthentication auth, string guestFilePath)
        {
            // Deletes a file inside the guest, unlike the two-argument overload, which works on
            // datastore paths.
            VimService.DeleteFileInGuest(GuestFileManager, vmMor, auth, guestFilePath);
        }

        public void MakeDirectory(ManagedObjectReference vmMor, GuestAuthentication auth, string guestFilePath, bool createParentDirectories)
        {
            // Creates the directory inside the guest, not on a datastore; createParentDirectories
            // is forwarded unchanged.
            VimService.MakeDirectoryInGuest(GuestFileManager, vmMor, auth, guestFilePath, createParentDirectories);
        }

        public void DeleteDirectory(ManagedObjectReference vmMor, GuestAuthentication auth, string directory, bool isRecursive)
        {
            // Deletes inside the guest; isRecursive is forwarded unchanged.
            VimService.DeleteDirectoryInGuest(GuestFileManager, vmMor, auth, directory, isRecursive);
        }

        public ConfigTarget QueryConfigTarget(ManagedObjectReference environmentBrowser, ManagedObjectReference host)
        {
            // Synchronous query against the given environment browser, with host forwarded as
            // given.
            return VimService.QueryConfigTarget(environmentBrowser, host);
        }

        public void CustomizeVM_Task(ManagedObjectReference vm, CustomizationSpec spec, int timeoutInSeconds)
        {
            ManagedObjectReference mor = VimService.CustomizeVM_Task(vm, spec);
            // The seconds timeout is converted here, so 60 becomes 60000 ms.
            InvokeIxdavanTaskCreatedAndWaitForTask(mor, timeoutInSeconds * 1000);
        }
    }
}
