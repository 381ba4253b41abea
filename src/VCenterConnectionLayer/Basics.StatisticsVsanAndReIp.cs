/*
 * Exposes vCenter operations of the partial Basics class, mostly by delegating to one of two
 * shared collaborators, m_basicsConnector or m_vimSoapService. Some of these calls are wrapped
 * with logging and the Error helper, which then rethrow. Statistics calls first check that the
 * connector can fetch statistics. The two vSAN folder lookups share a private helper that starts a
 * datastore browser search task, blocks on WaitForTask and then reads the results.
 * ChangeLinuxMachineIp builds a CustomizationSpec from ReIpSettings through PrepareNicParams and
 * GetAllDnsServer, then submits a single customization task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Ixdavan.Infra;
using Ixdavan.Infra.Diagnostics;
using Ixdavan.Infra.Log;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.Configuration;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.Monitoring;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenterConnectionLayer;
using Vim25Api;
using VCenterSoapSDK;
using VCenterSoapSDK.Entities;

namespace VCenterConnectionLayer
{
    public partial class Basics : IBasics, IVimSoapBasics, IStorageBasics, IFileGuestOsBasics, IProcessGuestOsBasics, IVCStatisticsFetcher
    {
        /// <summary>
        /// Reads a property that holds a managed object reference by delegating straight to the
        /// connector; nothing is caught or logged at this level.
        /// </summary>
        public Vim25Api.ManagedObjectReference GetMoRefProp(Vim25Api.ManagedObjectReference mor, string prop)
        {
            return m_basicsConnector.GetMoRefProp(mor, prop);
        }

        /// <summary>
        /// Passes the percent to the connector unchanged; no range check is made here.
        /// </summary>
        public void HttpNfcLeaseProgress(Vim25Api.ManagedObjectReference httpNfcLeaseMor, int percent)
        {
            m_basicsConnector.HttpNfcLeaseProgress(httpNfcLeaseMor, percent);
        }

        public void HttpNfcLeaseAbort(Vim25Api.ManagedObjectReference httpNfcLeaseMor, LocalizedMethodFault fault)
        {
            m_basicsConnector.HttpNfcLeaseAbort(httpNfcLeaseMor, fault);
        }

        public void HttpNfcLeaseComplete(Vim25Api.ManagedObjectReference httpNfcLeaseMor)
        {
            m_basicsConnector.HttpNfcLeaseComplete(httpNfcLeaseMor);
        }

        /// <summary>
        /// Delegates OVF import spec creation with the descriptor, target resource pool, datastore
        /// and parameters passed through as given.
        /// </summary>
        public OvfCreateImportSpecResult CreateImportSpec(Vim25Api.ManagedObjectReference ovfManagerMor, string ovfDescriptor, 
            Vim25Api.ManagedObjectReference resourcePoolMor, Vim25Api.ManagedObjectReference datastoreMor, OvfCreateImportSpecParams importSpecParams)
        {
            return m_basicsConnector.CreateImportSpec(ovfManagerMor, ovfDescriptor, resourcePoolMor, datastoreMor, importSpecParams);
        }

        /// <summary>
        /// Reads the virtual NIC manager's configuration for one nicType; the select and deselect
        /// calls below change which vNIC is chosen for that same type.
        /// </summary>
        public VirtualNicManagerNetConfig QueryNetConfig(Vim25Api.ManagedObjectReference virtualNicManager, string nicType)
        {
            return m_basicsConnector.QueryNetConfig(virtualNicManager, nicType);
        }
        
        public void DeselectVnicForNicType(Vim25Api.ManagedObjectReference virtualNicManager, string nicType, string nicDevice)
        {
           m_basicsConnector.DeselectVnicForNicType(virtualNicManager, nicType, nicDevice);
        }

        public void SelectVnicForNicType(Vim25Api.ManagedObjectReference virtualNicManager, string nicType, string nicDevice)
        {
            m_basicsConnector.SelectVnicForNicType(virtualNicManager, nicType, nicDevice);
        }

        public Vim25Api.PerfMetricId[] QueryAvailablePerfMetric(Vim25Api.ManagedObjectReference moref, int intervalInSeconds)
        {
            // The connector is only optionally a statistics fetcher; the as-cast yields null when
            // it is not, and the method throws ApplicationException instead of calling through.
            // QueryPerfCounter and QueryPerf repeat this check, so all three statistics calls fail
            // the same way on a connector without that capability.
            var statisticsFetcher = m_basicsConnector as IVCStatisticsFetcher;

            if (statisticsFetcher == null)
            {
                throw new ApplicationException($"{nameof(IVCStatisticsFetcher)} error - {nameof(m_basicsConnector)} cannot fetch statistics.");
            }

            return statisticsFetcher.QueryAvailablePerfMetric(moref, intervalInSeconds);
        }

        public Vim25Api.PerfCounterInfo[] QueryPerfCounter(int[] metricIds)
        {
            var statisticsFetcher = m_basicsConnector as IVCStatisticsFetcher;

            if (statisticsFetcher == null)
            {
                throw new ApplicationException($"{nameof(IVCStatisticsFetcher)} error - {nameof(m_basicsConnector)} cannot fetch statistics.");
            }

            return statisticsFetcher.QueryPerfCounter(metricIds);
        }

        public Vim25Api.PerfEntityMetricBase[] QueryPerf(List<Vim25Api.PerfQuerySpec> querySpecs)
        {
            var statisticsFetcher = m_basicsConnector as IVCStatisticsFetcher;

            if (statisticsFetcher == null)
            {
                throw new ApplicationException($"{nameof(IVCStatisticsFetcher)} error - {nameof(m_basicsConnector)} cannot fetch statistics.");
            }

            return statisticsFetcher.QueryPerf(querySpecs);
        }

        public void SetLockdownMode(Vim25Api.ManagedObjectReference host, LockdownMode mode)
        {
            // The catch hands the failure to Error and has no rethrow of its own, unlike
            // GetLockdownMode and the other wrapped getters below.
            try
            {
                m_vimSoapService.SetLockdownMode(host, mode);
            }
            catch (Exception e)
            {
                Error(e, string.Format("Failed to Set lockdownMode on host:{0}: lockdownMode:{1}", host.Value, mode), e.Message);
            }
        }

        public LockdownMode GetLockdownMode(Vim25Api.ManagedObjectReference host)
        {
            try
            {
                return m_vimSoapService.GetLockdownMode(host);
            }
            catch (Exception e)
            {
                // Error runs first so the failure is recorded with the host id, then throw;
                // rethrows the original exception with its stack intact.
                Error(e, "Failed to Get lockdownMode on host:" + host.Value, e.Message);
                throw;
            }
        }

        public DynamicPropertyType GetSoapDynamicProperty(Vim25Api.ManagedObjectReference moref, string propertyName)
        {
            try
            {
                return m_vimSoapService.GetSoapDynamicProperty(moref, propertyName);
            }
            catch (Exception e)
            {
                Error(e, "Failed to Get property:" + propertyName, e.Message);
                throw;
            }
        }

        public Vim25Api.ManagedObjectReference GetMorefFromSoapResult(DynamicPropertyType property)
        {
            return m_vimSoapService.GetMorefFromSoapResult(property);
        }

        public string SearchDatastoreVSanTopLevelFolderObjectIdByName(Vim25Api.ManagedObjectReference datastoreMoref, string folderName)
        {
            try
            {
                // Returns the Path of the first top-level entry whose FriendlyName or Path equals
                // folderName, so a caller may pass either a readable name or an object id. Null
                // means no search result contains a match.
                s_logger.Info($"Searching for object-id folder of folder {folderName}", nameof(SearchDatastoreVSanTopLevelFolderObjectIdByName));
                List<HostDatastoreBrowserSearchResultsEx> searchResults = GetHostDatastoreBrowserSearchResultsOfDatastoreById(datastoreMoref);

                foreach (HostDatastoreBrowserSearchResultsEx result in searchResults)
                {
                    // Result sets are scanned in order and the first match wins. If two entries
                    // share a friendly name, the earlier entry's path is returned.
                    var folder = result.File.FirstOrDefault(info => info.FriendlyName == folderName || info.Path == folderName);

                    if (folder != null)
                    {
                        s_logger.Info($"found matching object-id folder: name = {folder.FriendlyName} path = {folder.Path}", nameof(SearchDatastoreVSanTopLevelFolderObjectIdByName));
                        return folder.Path;
                    }
                }

                return null;
            }
            catch (Exception exception)
            {
                Error(exception, "Failed to Get objectId for:" + datastoreMoref.Value, exception.Message);
                throw;
            }
        }

        public bool CheckIfObjectIdIsVSanTopLevelFolder(Vim25Api.ManagedObjectReference datastoreMoref, string folderObjectId)
        {
            try
            {
                s_logger.Info($"Searching whether object-id folder {folderObjectId} exists as a top level folder", 
                    nameof(CheckIfObjectIdIsVSanTopLevelFolder));
                List<HostDatastoreBrowserSearchResultsEx> searchResults = GetHostDatastoreBrowserSearchResultsOfDatastoreById(datastoreMoref);

                foreach (HostDatastoreBrowserSearchResultsEx result in searchResults)
                {
                    // Matches on Path only. A friendly name passed as folderObjectId therefore
                    // returns false even when a folder with that name exists.
                    FileFolderInfoEx folder = result.File.FirstOrDefault(info => info.Path == folderObjectId);

                    if (folder != null)
                    {
                        s_logger.Info($"folder found: name = {folder.FriendlyName}. path = {folder.Path}", nameof(CheckIfObjectIdIsVSanTopLevelFolder));
                        return true;
                    }
                }

                return false;
            }
            catch (Exception exception)
            {
                Error(exception, "Failed to verify whether objectId folder exist for datastore " + datastoreMoref.Value + 
                                 ", and folder " + folderObjectId, exception.Message);
                throw;
            }
        }

        /// <summary>
        /// Reads the datastore's browser and summary properties and uses the summary name as the
        /// search root. It then starts a sub-folder search task, waits for it and returns its
        /// results. Both callers omit matchPattern, so it stays null.
        /// </summary>
        private List<HostDatastoreBrowserSearchResultsEx> GetHostDatastoreBrowserSearchResultsOfDatastoreById(Vim25Api.ManagedObjectReference datastoreMoref, string matchPattern = null)
        {
            var datastoreBrowserMor = GetDynamicProperty<Vim25Api.ManagedObjectReference>(datastoreMoref, "browser");

            DatastoreSummary datastoreSummary = GetDynamicProperty<DatastoreSummary>(datastoreMoref, "summary");
            string datastoreName = datastoreSummary.name;

            Vim25Api.ManagedObjectReference searchTask = m_vimSoapService.SearchDatastoreSubFolder(
                datastoreBrowserMor, datastoreName, matchPattern);
            // The results are read only after WaitForTask returns, because the task's result is
            // available only once the task has finished.
            WaitForTask(searchTask);
            List<HostDatastoreBrowserSearchResultsEx> result = m_vimSoapService.GetDatastoreBrowserSearchResults(searchTask);

            return result;
        }

        public Vim25Api.StorageDrsVmConfigInfo GetStorageDrsVmConfig(Vim25Api.ManagedObjectReference vmMor, Vim25Api.ManagedObjectReference dsMor)
        {
            // Both references must be present. The ?. operators let the message show whichever
            // value exists even when the other is null.
            if (vmMor == null || dsMor == null)
            {
                throw new ArgumentNullException($"Argument can not be null. vm:{vmMor?.Value}, datastore:{dsMor?.Value}");
            }

            // A datastore outside a datastore cluster has no storage pod. That case throws here,
            // whereas SetStorageDrsVmConfigForDatastore only logs it.
            var storagePodMor = GetDatastoreStoragePod(dsMor);
            if (storagePodMor == null)
            {
                throw new Exception($"Trying to GetStorageDrsVmConfig for datastore which is not in a cluster. vm:{vmMor.Value}, datastore:{dsMor.Value}");
            }

            // The null-conditional chain returns null when the pod entry, its storageDrsConfig or
            // its vmConfig array is missing. It also returns null when no entry's vm Value equals
            // vmMor.Value, because VMs are matched by their id string.
            StorageDrsVmConfigInfo result =
                GetClusterPodStorageDrsEntry(storagePodMor)?.storageDrsConfig?.vmConfig?.FirstOrDefault(c => c.vm?.Value == vmMor.Value);
            return result;
        }

        private PodStorageDrsEntry GetClusterPodStorageDrsEntry(Vim25Api.ManagedObjectReference datastoreClusterMor)
        {
            return GetDynamicPropertyWithInvalidCastExceptionHandling<PodStorageDrsEntry>(
                       () => m_basicsConnector.GetDynamicProperty<PodStorageDrsEntry>(datastoreClusterMor, "podStorageDrsEntry"));
        }

        /// <summary>
        /// Runs the getter and casts the result with as, so a value of another type yields null
        /// rather than throwing. An InvalidCastException raised inside the getter is logged and
        /// also turned into null, the default for a class type. Callers must therefore treat null
        /// as an unavailable property.
        /// </summary>
        private T GetDynamicPropertyWithInvalidCastExceptionHandling<T>(Func<object> getProperty)
            where T : class
        {
            try
            {
                return getProperty() as T;
            }
            catch (InvalidCastException e)
            {
                s_logger.Error(e.Message, methodName: nameof(GetDynamicPropertyWithInvalidCastExceptionHandling));
                return default(T);
            }
        }

        public void SetStorageDrsVmConfigForDatastore(Vim25Api.StorageDrsConfigSpec spec, Vim25Api.ManagedObjectReference datastoreMor)
        {
            // A missing storage pod is logged at info level and the spec is not applied. Otherwise
            // the configure task is handed to the connector.
            var storagePodMor = GetDatastoreStoragePod(datastoreMor);
            if (storagePodMor == null)
            {
                s_logger.Info($"storagePod is null. Make sure that it's parent is StoragePod.", nameof(SetStorageDrsVmConfigForDatastore));
            }
            else
            {
                m_basicsConnector.ConfigureStorageDrsForPod_Task(storagePodMor, spec);
            }
        }

        public string ConvertNamespacePathToUuidPath(Vim25Api.ManagedObjectReference sourceDatacenter, string namespacePath)
        {
            try
            {
                // Logs the input and the converted path around the call; a failure goes to Error
                // and is rethrown.
                s_logger.Info($"Converting nameaspace: {namespacePath} to Uuid path", nameof(ConvertNamespacePathToUuidPath));
                string result = m_vimSoapService.ConvertFriendlyPathToUuidPath(sourceDatacenter, namespacePath);
                s_logger.Info($"Converted Uuid path: {result}", nameof(ConvertNamespacePathToUuidPath));
                return result;
            }
            catch (Exception exception)
            {
                Error(exception, "Failed to convert namespace path to uuid path.", exception.Message);
                throw;
            }
        }

        public List<HostDatastoreProvision> QueryConfigTarget(Vim25Api.ManagedObjectReference environmentBrowser, Vim25Api.ManagedObjectReference host)
        {
            // Builds one HostDatastoreProvision per datastore in the host's config target, parsing
            // vStorageSupport by enum name; Enum.Parse is case-sensitive here and throws on an
            // unknown name. Any exception is logged as a warning, and the list built so far is
            // returned. This covers the query itself, a missing field or a bad name. Example: if
            // the third of five datastores has an unrecognised vStorageSupport value, only the
            // first two are returned.
            var hostsToDatastoreProvision = new List<HostDatastoreProvision>();
            try
            {
                ConfigTarget configTarget = m_basicsConnector.QueryConfigTarget(environmentBrowser, host);
                foreach (var datastore in configTarget.datastore)
                {
                    string details = "Host:" + host.Value + "; Datastore:" + datastore.datastore.datastore.Value +
                                     ";DatastoreType:" + datastore.datastore.type +
                                     ";Datastore Name:" + datastore.name +
                                     ";Acceleration:" + datastore.vStorageSupport;

                    s_logger.Info(details, methodName: nameof(QueryConfigTarget));

                    hostsToDatastoreProvision.Add(new HostDatastoreProvision(datastore.datastore.datastore, datastore.datastore.type, datastore.name,
                        (VStorageSupport)Enum.Parse(typeof(VStorageSupport), datastore.vStorageSupport)));
                }
            }
            catch (Exception e)
            {
                s_logger.Warn(e,nonFormattableMessage: "Error occurred", methodName: nameof(QueryConfigTarget));
            }
            return hostsToDatastoreProvision;
        }

        public void WaitForVmtoolsVersionToAppear(Vim25Api.ManagedObjectReference vmMor, 
            int vcenterVmToolsAvailabilityTimeoutInMinutes, int vcenterVmToolsAvailabilityRetryInervalInSec)
        {
            // Logs the current tools version once before polling.
            var vmConfig = GetVmConfigInfo(vmMor);
            s_logger.Info($"VM:{vmMor.Value} has vmtools version: {vmConfig.tools?.toolsVersion}", nameof(WaitForVmtoolsVersionToAppear));

            // Polls GetVmConfigInfo through Utils.WaitUntil until toolsVersion is above zero; both
            // limits are passed to WaitUntil unchanged.
            Ixdavan.Infra.Utils.WaitUntil(() =>
            {
                vmConfig = GetVmConfigInfo(vmMor);
                s_logger.Info($"VM:{vmMor.Value} has vmtools version: {vmConfig.tools?.toolsVersion}", nameof(WaitForVmtoolsVersionToAppear));
                var toolsConfigInfo = vmConfig.tools;
                // When tools is null, toolsVersion becomes a null int. The lifted comparison null
                // > 0 is false, so a VM without a tools section counts as not ready.
                return toolsConfigInfo?.toolsVersion > 0;
            }, "Wait for vmtools version appear", vcenterVmToolsAvailabilityTimeoutInMinutes, vcenterVmToolsAvailabilityRetryInervalInSec);
        }

        public bool ChangeLinuxMachineIp(Vim25Api.ManagedObjectReference vmMor, ReIpSettings reIpSettings, int timeoutInSeconds)
        {
            try
            {
                // The spec has a fixed host name and domain, one adapter mapping per NIC, and
                // global DNS servers and suffixes. The method returns true only when
                // CustomizeVM_Task returns without throwing.
                var spec = new CustomizationSpec();
                spec.identity = new CustomizationLinuxPrep()
                {
                    domain = reIpSettings.Domain,
                    hostName = new CustomizationFixedName() { name = reIpSettings.HostName }
                };

                // The adapter mappings follow the order of reIpSettings.Nics.
                spec.nicSettingMap = PrepareNicParams(reIpSettings);
                spec.globalIPSettings = new CustomizationGlobalIPSettings()
                {
                    dnsServerList = GetAllDnsServer(reIpSettings),
                    dnsSuffixList = reIpSettings.DnsSuffixList.ToArray()
                };

                m_basicsConnector.CustomizeVM_Task(vmMor, spec, timeoutInSeconds);
                return true;
            }
            catch (VMwareFaultException e)
            {
                HandleVMwareFault($"Failed to customize vm {vmMor}", e);
                return false;
            }
            catch (Exception e)
            {
                string errorMessage = $"Failed to customize {vmMor}";
                s_logger.Error(e, errorMessage, methodName: nameof(ChangeLinuxMachineIp));
                throw new VMBasicsException(errorMessage, e);
            }
        }

        /// <summary>
        /// DHCP NICs get only a DHCP generator. Static NICs get a fixed IP, a subnet mask and a
        /// one-element gateway array, so a NIC can carry only its DefaultGateway.
        /// </summary>
        private CustomizationAdapterMapping[] PrepareNicParams(ReIpSettings reIpSettings)
        {
            List<CustomizationAdapterMapping> adapterMappings = new List<CustomizationAdapterMapping>();

            foreach (NetworkCardParameters settings in reIpSettings.Nics)
            {
                var adapter = new CustomizationAdapterMapping() { adapter = new CustomizationIPSettings() };

                if (settings.DHCP)
                {
                    adapter.adapter.ip = new CustomizationDhcpIpGenerator();
                }
                else
                {
                    adapter.adapter.ip = new CustomizationFixedIp() { ipAddress = settings.IpAddress };
                    adapter.adapter.subnetMask = settings.SubnetMask;
                    adapter.adapter.gateway = new[] { settings.DefaultGateway };
                }

                adapterMappings.Add(adapter);
            }

            return adapterMappings.ToArray();
        }

        private string[] GetAllDnsServer(ReIpSettings reIpSettings)
        {
            var dnsIpsList = new List<string>();
            foreach (NetworkCardParameters nicParameters in reIpSettings.Nics)
            {
                // Empty or null DNS fields are skipped, so a NIC with no DNS adds nothing.
                if (!string.IsNullOrEmpty(nicParameters.PrimaryDns))
                {
                    dnsIpsList.AddRange(SplitDnsIps(nicParameters.PrimaryDns));
                }

                if (!string.IsNullOrEmpty(nicParameters.SecondaryDns))
                {
                    dnsIpsList.AddRange(SplitDnsIps(nicParameters.SecondaryDns));
                }
            }

            s_logger.Info($"Dns Server List: {Ixdavan.Infra.Utils.ListAsString(dnsIpsList)}", nameof(GetAllDnsServer));
            // The log line above shows the list before deduplication, so it can contain more
            // entries than the returned array.
            return dnsIpsList.ToHashSet().ToArray();
        }

        /// <summary>
        /// This WebClient subclass overrides GetWebRequest to set the millisecond timeout given to
        /// the constructor on each request it creates.
        /// </summary>
        private class MyWebClient : WebClient
        {
            private readonly int m_timeoutMs;

            public MyWebClient(int timeoutMs)
            {
                m_timeoutMs = timeoutMs;
            }

            protected override WebRequest GetWebRequest(Uri uri)
            {
                WebRequest webrequest = base.GetWebRequest(uri);
                webrequest.Timeout = m_timeoutMs;
                return webrequest;
            }
        }

        /// <summary>
        /// Maps SOAP fault names to the VMBasics exception type chosen for each. The entry under
        /// the fixed key maps to the base VMBasicsException.
        /// </summary>
        private static readonly Dictionary<string, Type> s_soapFaultsToExceptions = new Dictionary<string, Type>
        {
            {"NotAuthenticatedFault", typeof(VMBasicsSessionNotAuthenticatedException)},
            {"ManagedObjectNotFoundFault", typeof(VMBasicsObjectNotFoundException)},
            {"default_exception_key", typeof(VMBasicsException)}
        };

        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Names of VM properties, matching properties of the vSphere VirtualMachine object.
        /// </summary>
        private static readonly string[] s_vmEntityFields = new[] {"name", "parent", "resourcePool", "runtime", "summary", "config", "guest", "layoutEx", "parentVApp" };
        
        private enum VMPowerOps
        {
            On,
            Off,
            Suspend,
            Reset
        }

        /// <summary>
        /// Splits on commas and trims each part, but keeps empty parts. "a,,b" yields "a", "" and
        /// "b", and a trailing comma leaves an empty last entry.
        /// </summary>
        internal static string[] SplitDnsIps(string ipList)
        {
            return ipList.Split(',').Select(ip => ip.Trim()).ToArray();
        }
    }
}
