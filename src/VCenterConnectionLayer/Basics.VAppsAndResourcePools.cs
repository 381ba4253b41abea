/*
 * Provides vSphere inventory queries and operations for networks, vApps, resource pools, folders,
 * compute resources and hosts. Most methods read managed object properties through
 * m_basicsConnector's GetDynamicProperty, GetMoRefProp and GetDecendentMoRefs calls, or forward a
 * request to a connector task. Failures are passed to Error or HandleVMwareFault. The vApp
 * creation and power paths first build specs or timeouts locally and then make a single connector
 * call. DisableHostVMotion is the only method here that writes shared state, recording deselected
 * NIC devices per host in m_disabledVMotionHostNics.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Vim25Api;
using VCenterConnectionLayer.EntityInformation;
using Ixdavan.Infra;
using Ixdavan.Infra.Concurrency;
using Ixdavan.Infra.Log;

namespace VCenterConnectionLayer
{
    public partial class Basics : IBasics, IVimSoapBasics, IStorageBasics, IFileGuestOsBasics, IProcessGuestOsBasics, IVCStatisticsFetcher
    {
        #region Private Methods

        /// <summary>
        /// Reads the portgroup's "config" property as DVPortgroupConfigInfo and returns its
        /// distributedVirtualSwitch reference, logging both Value strings.
        /// </summary>
        private ManagedObjectReference GetDistributedVirtualSwitch(ManagedObjectReference distributedVirtualPortgroupMor)
        {
            DVPortgroupConfigInfo dvPortgroupConfig =
                m_basicsConnector.GetDynamicProperty<DVPortgroupConfigInfo>(distributedVirtualPortgroupMor, "config");
            // A null config would make this line throw NullReferenceException, because nothing
            // checks it first.
            ManagedObjectReference dvSwitchMor = dvPortgroupConfig.distributedVirtualSwitch;
            s_logger.Info("dvPortgroup={0}, dvSwitch={1}", distributedVirtualPortgroupMor.Value, dvSwitchMor.Value);
            return dvSwitchMor;
        }

        #endregion

        public string GetDistributedVirtualPortgroupKey(ManagedObjectReference distributedVirtualPortgroupMor)
        {
            // The check compares the exact type string, so a reference of type "Network", for
            // example, is passed to Error with its type.
            if (distributedVirtualPortgroupMor.type != "DistributedVirtualPortgroup")
            {
                Error("wrong managed object reference type: {0}", distributedVirtualPortgroupMor.type);
            }

            string key = m_basicsConnector.GetDynamicProperty<string>(distributedVirtualPortgroupMor, "key");
            s_logger.Info("dvPortgroup={0}, key={1}", distributedVirtualPortgroupMor.Value, key);
            return key;
        }

        public ManagedObjectReference GetRootNetworkFolder(ManagedObjectReference dcMor)
        {
            // This call goes through this class's own GetDynamicProperty, not m_basicsConnector
            // directly.
            return GetDynamicProperty<ManagedObjectReference>(dcMor, "networkFolder");
        }

        /// <summary>
        /// Resolves the host's datacenter and that datacenter's root network folder, and loads
        /// information for every network there in one pass. It then filters the host's "network"
        /// list to drop distributed portgroups that their switch lists as uplink portgroups.
        /// Example: host networks [Network:n1, DistributedVirtualPortgroup:pgU,
        /// DistributedVirtualPortgroup:pg7], where the switch's uplinkPortgroup holds pgU, yield
        /// [n1, pg7].
        /// </summary>
        public IEnumerable<ManagedObjectReference> GetHostNetworks(ManagedObjectReference hostMor)
        {
            ManagedObjectReference hostDatacenter = GetOwningDatacenterForObject(hostMor);
            ManagedObjectReference networkFolderOfHostDatacenter = GetRootNetworkFolder(hostDatacenter);

            // Materialized once so that each per-portgroup lookup in the filter searches this
            // in-memory list.
            List<BasicEntityInformation> allNetworksInformations =
                GetNetworksInformation(networkFolderOfHostDatacenter).ToList();
            ManagedObjectReference[] hostNetworks =
                m_basicsConnector.GetDynamicProperty<ManagedObjectReference[]>(hostMor, "network");
            // The || short-circuits, so non-portgroup networks skip the lookup. ToList runs the
            // filter once, so the log line and the returned sequence share one evaluation.
            IEnumerable<ManagedObjectReference> hostNetworksWithoutDvSwitches =
                hostNetworks.Where(
                    network =>
                        network.type != "DistributedVirtualPortgroup" ||
                        !IsDistributedVirtualPortgroupUplinkWithoutQueries(network, allNetworksInformations)).ToList();

            s_logger.Info("Host={0}, Networks={1}", hostMor.Value,
                Utils.ListAsString(hostNetworksWithoutDvSwitches.Select(mor => mor.type + ":" + mor.Value)));

            return hostNetworksWithoutDvSwitches;
        }

        public ManagedObjectReference[] GetVMsByHost(ManagedObjectReference hostMor)
        {
            // A null "vm" array would throw at .Length in the log line below.
            var vmsMor = m_basicsConnector.GetDynamicProperty<ManagedObjectReference[]>(hostMor, "vm");
            s_logger.Info($"found {vmsMor.Length} vms on host={hostMor}");
            return vmsMor;
        }

        /// <summary>
        /// Resolves the portgroup and then its switch from the preloaded list without any server
        /// call. Both entries must be present: First throws InvalidOperationException when none
        /// matches, and the casts throw InvalidCastException if an entry is not the expected entity
        /// or config type.
        /// </summary>
        private static bool IsDistributedVirtualPortgroupUplinkWithoutQueries(
            ManagedObjectReference distributedVirtualPortgroupMor, List<BasicEntityInformation> allNetworksInformations)
        {
            var dvPortgroupEntityInformation =
                (DistributedVirtualPortgroupEntityInformation)
                    allNetworksInformations.First(
                        a => new ManagedObjectReferenceComparer().Equals(a.Mor, distributedVirtualPortgroupMor));
            var dvPortgroupConfigInfo = (DVPortgroupConfigInfo)dvPortgroupEntityInformation.Config;
            ManagedObjectReference dvSwitchMor = dvPortgroupConfigInfo.distributedVirtualSwitch;

            var dvSwitchEntityInformation =
                (NetworkEntityInformation)
                    allNetworksInformations.First(
                        a => new ManagedObjectReferenceComparer().Equals(a.Mor, dvSwitchMor));
            var dvSwitchConfigInfo = (DVSConfigInfo)dvSwitchEntityInformation.Config;

            // A switch whose uplinkPortgroup is null counts as having no uplinks, so this returns
            // false. References are matched with ManagedObjectReferenceComparer instead of by
            // reference.
            return (dvSwitchConfigInfo.uplinkPortgroup != null) && dvSwitchConfigInfo.uplinkPortgroup.Any(
                uplinkPortgroup =>
                    new ManagedObjectReferenceComparer().Equals(uplinkPortgroup, distributedVirtualPortgroupMor));
        }

        public VAppConfigInfo GetVAppConfigInfo(ManagedObjectReference vAppMor)
        {
            // Null results go to Error. GetVAppsChildren depends on this method for the vApp's
            // entityConfig.
            VAppConfigInfo vAppConfigInfo = m_basicsConnector.GetDynamicProperty<VAppConfigInfo>(vAppMor, "vAppConfig");

            if (vAppConfigInfo == null)
            {
                Error("vApp '{0}' config info not found", vAppMor.Value);
            }

            return vAppConfigInfo;
        }

        public string GetVAppName(ManagedObjectReference vAppMor)
        {
            string vAppName = m_basicsConnector.GetDynamicProperty<string>(vAppMor, "name");

            if (vAppName == null)
            {
                Error("vApp '{0}' name not found", vAppMor.Value);
            }

            return vAppName;
        }

        public ResourceConfigSpec GetResourceConfigSpec(ManagedObjectReference vAppMor)
        {
            // On a vApp, the "config" property is read as a ResourceConfigSpec carrying its CPU
            // and memory allocation.
            ResourceConfigSpec resourceConfigSpec =
                m_basicsConnector.GetDynamicProperty<ResourceConfigSpec>(vAppMor, "config");

            if (resourceConfigSpec == null)
            {
                Error("vApp '{0}' resource config spec not found", vAppMor.Value);
            }

            return resourceConfigSpec;
        }

        public void VAppPowerOn(ManagedObjectReference vAppMor)
        {
            try
            {
                // The timeout is the sum of CalculatePowerOnTimeoutInMsForVMInsideVApp over the
                // vApp's VMs, collected by RecursivelySumForVAppVMs.
                var vAppPowerOnTimeoutInMs = RecursivelySumForVAppVMs(vAppMor, CalculatePowerOnTimeoutInMsForVMInsideVApp);
                m_basicsConnector.PowerOnVappTask(vAppMor, vAppPowerOnTimeoutInMs);
            }
            catch (VMwareFaultException vmwareFault)
            {
                // VMware faults are routed separately with a formatted message. Every other
                // exception goes to Error in the next catch.
                HandleVMwareFault(string.Format("Failed power on vApp {0}", vAppMor.Value), vmwareFault);
            }
            catch (Exception exception)
            {
                Error(exception, "Failed power on vApp {0}", vAppMor.Value);
            }

            // This runs after the try/catch, so it is logged whenever neither handler throws.
            s_logger.Info("Succeeded to power on vApp {0}", vAppMor.Value);
        }

        public void VAppPowerOff(ManagedObjectReference vAppMor)
        {
            try
            {
                // Mirrors VAppPowerOn, summing the per-VM power-off timeouts instead.
                var vAppPowerOffTimeoutInMs = RecursivelySumForVAppVMs(vAppMor, CalculatePowerOffTimeoutInMsForVMInsideVApp);
                m_basicsConnector.PowerOffVappTask(vAppMor, vAppPowerOffTimeoutInMs);
            }
            catch (VMwareFaultException vmwareFault)
            {
                HandleVMwareFault(string.Format("Failed power off vApp {0}", vAppMor.Value), vmwareFault);
            }
            catch (Exception exception)
            {
                Error(exception, "Failed power off vApp {0}", vAppMor.Value);
            }

            s_logger.Info("Succeeded to power off vApp {0}", vAppMor.Value);
        }

        /// <summary>
        /// Builds default CPU and memory allocations plus empty product and property arrays, then
        /// delegates to the full overload.
        /// </summary>
        public ManagedObjectReference CreateEmptyVApp(
            ManagedObjectReference resourcePoolMor,
            string name,
            ManagedObjectReference destinationVMFolder)
        {
            var resourceConfigSpec = new ResourceConfigSpec()
            {
                cpuAllocation = CreateDefaultResourceAllocationInfo(),
                memoryAllocation = CreateDefaultResourceAllocationInfo()
            };
            VAppConfigInfo vAppConfigInfo = new VAppConfigInfo()
            {
                product = new VAppProductInfo[0],
                property = new VAppPropertyInfo[0]
            };
            return CreateEmptyVApp(resourcePoolMor, name, resourceConfigSpec, vAppConfigInfo, destinationVMFolder);
        }

        private static ResourceAllocationInfo CreateDefaultResourceAllocationInfo()
        {
            // The Specified flags are set so that the XML serializer emits the value-type fields
            // next to them. Shares set only a level, with no explicit share count.
            return new ResourceAllocationInfo()
            {
                expandableReservation = true,
                expandableReservationSpecified = true,
                limit = -1,
                limitSpecified = true,
                reservation = 0,
                reservationSpecified = true,
                shares = new SharesInfo()
                {
                    level = SharesLevel.normal,
                }
            };
        }

        /// <summary>
        /// Converts the config info into a spec and clears both entity fields, so the request
        /// carries no per-entity entries. The caller's resourceConfigSpec is modified in place. A
        /// null destination folder throws ArgumentException, which the catch passes to Error along
        /// with any connector failure. If Error returns, the method returns null.
        /// </summary>
        public ManagedObjectReference CreateEmptyVApp(
            ManagedObjectReference resourcePoolMor,
            string name,
            ResourceConfigSpec resourceConfigSpec,
            VAppConfigInfo vAppConfigInfo,
            ManagedObjectReference destinationVMFolder)
        {
            try
            {
                VAppConfigSpec vAppConfigSpec = ConvertToVAppConfigSpec(vAppConfigInfo);

                // entityConfig entries are keyed by entity references, as GetVAppsChildren shows,
                // so clearing them leaves the new vApp's spec without child entities.
                resourceConfigSpec.entity = null;
                vAppConfigSpec.entityConfig = null;

                if (destinationVMFolder == null)
                {
                    s_logger.Info("Null Destination folder");
                    throw new ArgumentException("Null Destination folder");
                }

                return m_basicsConnector.CreateVApp(resourcePoolMor, name, resourceConfigSpec, vAppConfigSpec,
                    destinationVMFolder);
            }
            catch (Exception e)
            {
                Error(e, "failed creating vapp");
            }

            return null;
        }

        /// <summary>
        /// Clears entity on the caller's spec object, which is modified in place, and forwards it
        /// to the connector. Any exception goes to Error, and null is returned if Error returns.
        /// </summary>
        public ManagedObjectReference CreateEmptyResourcePool(
            ManagedObjectReference parentResourcePoolMor,
            string name,
            ResourceConfigSpec resourceConfigSpec)
        {
            try
            {
                resourceConfigSpec.entity = null;
                return m_basicsConnector.CreateResourcePool(parentResourcePoolMor, name, resourceConfigSpec);
            }
            catch (Exception e)
            {
                Error(e, "failed creating vapp");
            }

            return null;
        }

        /// <summary>
        /// Uses the same default CPU and memory allocations as the default CreateEmptyVApp
        /// overload.
        /// </summary>
        public ManagedObjectReference CreateEmptyResourcePool(ManagedObjectReference parentResourcePoolMor, string name)
        {
            var resourceConfigSpec = new ResourceConfigSpec()
            {
                cpuAllocation = CreateDefaultResourceAllocationInfo(),
                memoryAllocation = CreateDefaultResourceAllocationInfo()
            };
            var resourcePoolMor = CreateEmptyResourcePool(parentResourcePoolMor, name, resourceConfigSpec);
            return resourcePoolMor;
        }

        public ManagedObjectReference GetMainFolder(ManagedObjectReference host)
        {
            // Resolves the datacenter owning the given object and returns that datacenter's
            // "vmFolder".
            ManagedObjectReference dataCenter = GetOwningDatacenterForObject(host);
            return m_basicsConnector.GetMoRefProp(dataCenter, "vmFolder");
        }

        public ManagedObjectReference GetFolderByName(ManagedObjectReference parentFolder, string folderName)
        {
            // Looks up the named object under the parent folder, restricted to the types in
            // m_folderTypeFilter.
            return GetObjectInFolderByTypes(parentFolder, folderName, m_folderTypeFilter);
        }

        public ManagedObjectReference GetClusterResourcePool(ManagedObjectReference clusterMor)
        {
            // Returns the cluster's "resourcePool" property.
            return m_basicsConnector.GetMoRefProp(clusterMor, "resourcePool");
        }

        /// <summary>
        /// Copies the info fields into a new spec. Each ovfSection, product and property element is
        /// wrapped in a spec object with only info set.
        /// </summary>
        private static VAppConfigSpec ConvertToVAppConfigSpec(VAppConfigInfo configInfo)
        {
            var vAppConfigSpec = new VAppConfigSpec();
            vAppConfigSpec.annotation = configInfo.annotation;
            vAppConfigSpec.entityConfig = configInfo.entityConfig;
            vAppConfigSpec.eula = configInfo.eula;
            vAppConfigSpec.installBootRequired = configInfo.installBootRequired;
            // installBootRequired and installBootStopDelay are value types, so their Specified
            // flags are forced true. They are always sent, even when the copied values are
            // defaults.
            vAppConfigSpec.installBootRequiredSpecified = true;
            vAppConfigSpec.installBootStopDelay = configInfo.installBootStopDelay;
            vAppConfigSpec.installBootStopDelaySpecified = true;
            vAppConfigSpec.ipAssignment = configInfo.ipAssignment;
            vAppConfigSpec.ovfEnvironmentTransport = configInfo.ovfEnvironmentTransport;
            // Null source arrays leave the matching spec fields null instead of empty.
            if (configInfo.ovfSection != null)
            {
                vAppConfigSpec.ovfSection =
                    configInfo.ovfSection.Select(i => new VAppOvfSectionSpec {info = i}).ToArray();
            }
            if (configInfo.product != null)
            {
                vAppConfigSpec.product = configInfo.product.Select(i => new VAppProductSpec {info = i}).ToArray();
            }
            if (configInfo.property != null)
            {
                vAppConfigSpec.property = configInfo.property.Select(i => new VAppPropertySpec {info = i}).ToArray();
            }
            return vAppConfigSpec;
        }

        public ManagedObjectReference GetVAppMor(ManagedObjectReference datacenterMor, string vAppName)
        {
            // Searches the datacenter's "vmFolder" tree for a VirtualApp with the given name and
            // returns whatever the connector lookup yields.
            ManagedObjectReference parentFolder = m_basicsConnector.GetMoRefProp(datacenterMor, "vmFolder");
            return m_basicsConnector.GetDecendentMoRef(parentFolder, "VirtualApp", vAppName);
        }

        public void DestroyVApp(ManagedObjectReference vAppMor)
        {
            s_logger.Info("Destroy {0} {1}", vAppMor.type, vAppMor.Value);
            // No catch here, so any failure of DestroyTask reaches the caller.
            m_basicsConnector.DestroyTask(vAppMor);
        }

        public void DestroyResourcePool(ManagedObjectReference resourcePoolMor)
        {
            s_logger.Info("Destroy {0} {1}", resourcePoolMor.type, resourcePoolMor.Value);
            m_basicsConnector.DestroyTask(resourcePoolMor);
        }

        public bool IsVAppExists(ManagedObjectReference datacenterMor, string vAppName)
        {
            ManagedObjectReference[] vApps = GetVApps(datacenterMor);

            // Issues one "name" query per vApp, and Any stops at the first match. Equals is
            // ordinal and case-sensitive, and a vApp whose name comes back null throws
            // NullReferenceException.
            return vApps.Select(vApp => m_basicsConnector.GetDynamicProperty<string>(vApp, "name"))
                .Any(name => name.Equals(vAppName));
        }

        public bool IsVAppExists(ManagedObjectReference vAppMor)
        {
            IEqualityComparer<ManagedObjectReference> comparer = new ManagedObjectReferenceComparer();
            // Scans the vApps of every datacenter and matches with ManagedObjectReferenceComparer.
            // Any stops at the first datacenter that contains the vApp.
            return GetDataCenters()
                .Any(datacenter => GetVApps(datacenter).Contains(vAppMor, comparer));
        }

        public void MoveIntoResourcePool(ManagedObjectReference resourcePoolMor, ManagedObjectReference vmMorToMove)
        {
            // Wraps the single VM reference in a one-element array for the connector call.
            m_basicsConnector.MoveIntoResourcePool(resourcePoolMor, new[] {vmMorToMove});
        }

        public ManagedObjectReference[] GetVMsInsideVApp(ManagedObjectReference vAppMor)
        {
            return GetVAppsChildren(vAppMor, c_entityVirtualMachineType);
        }

        public ManagedObjectReference[] GetVAppsInsideVApp(ManagedObjectReference vAppMor)
        {
            return GetVAppsChildren(vAppMor, "VirtualApp");
        }

        /// <summary>
        /// Each entityConfig entry's key is a child reference, and the keys are filtered by their
        /// exact type string. A vApp with a null entityConfig yields an empty array instead of
        /// reaching Error.
        /// </summary>
        private ManagedObjectReference[] GetVAppsChildren(ManagedObjectReference vAppMor, string childType)
        {
            VAppConfigInfo vappInfo = GetVAppConfigInfo(vAppMor);
            if (vappInfo.entityConfig == null)
            {
                return new ManagedObjectReference[0];
            }

            return vappInfo.entityConfig.Select(entity => entity.key).Where(mor => mor.type.Equals(childType)).ToArray();
        }

        public bool IsVAppPowerOnEnabled(ManagedObjectReference vAppMor)
        {
            // Power-on counts as enabled when "PowerOnVApp_Task" is absent from the vApp's
            // disabledMethod list.
            return !GetVAppDisabledMethod(vAppMor).Contains("PowerOnVApp_Task");
        }

        public bool IsVAppPowerOffEnabled(ManagedObjectReference vAppMor)
        {
            return !GetVAppDisabledMethod(vAppMor).Contains("PowerOffVApp_Task");
        }

        private IEnumerable<string> GetVAppDisabledMethod(ManagedObjectReference vAppMor)
        {
            // A null "disabledMethod" array is passed to Error before the list is logged and
            // returned.
            string[] disabledMethods = m_basicsConnector.GetDynamicProperty<string[]>(vAppMor, "disabledMethod");
            if (disabledMethods == null)
            {
                Error("vApp '{0}' disabled method field not found", vAppMor.Value);
            }

            s_logger.Info("disabled methods = {0}", Utils.ListAsString(disabledMethods));

            return disabledMethods;
        }

        public void UpdateVApp(ManagedObjectReference vAppMor, VAppConfigSpec vAppConfigSpec)
        {
            try
            {
                // Forwards the spec unchanged, and any exception goes to Error.
                m_basicsConnector.UpdateVAppConfig(vAppMor, vAppConfigSpec);
            }
            catch (Exception exception)
            {
                Error(exception, "Failed update vApp {0}", vAppMor.Value);
            }
        }

        public bool IsVAppInCluster(ManagedObjectReference vAppMor)
        {
            ManagedObjectReference owner = m_basicsConnector.GetDynamicProperty<ManagedObjectReference>(vAppMor, "owner");
            // Only the exact owner type "ClusterComputeResource" returns true. Any other owner
            // type, for example "ComputeResource", returns false.
            return owner.type == "ClusterComputeResource";
        }

        public ManagedObjectReference GetVAppCluster(ManagedObjectReference vAppMor)
        {
            // Returns the owner without checking its type, so for a non-cluster owner it returns
            // that owner reference.
            return m_basicsConnector.GetDynamicProperty<ManagedObjectReference>(vAppMor, "owner");
        }

        /// <summary>
        /// Walks the datacenter's compute resources in the order GetComputeResourcesForDatacenter
        /// returns them, reading each attached host's name with one query per host. It returns the
        /// first resource with a host whose name exactly equals requiredHostName, or null if none
        /// matches.
        /// </summary>
        public ManagedObjectReference GetComputeResource(ManagedObjectReference dcmor, string requiredHostName)
        {
            var computeResources =
                GetComputeResourcesForDatacenter(dcmor);

            foreach (object[] computeResource in computeResources)
            {
                // Each ArrayList entry is an object[] whose first element is the reference, the
                // same row shape ConvertResultToArray reads.
                var computeResourceMor = (ManagedObjectReference)computeResource[0];
                var peeredHosts = m_basicsConnector.GetDynamicProperty<ManagedObjectReference[]>(computeResourceMor,
                    "host");
                if (peeredHosts != null && peeredHosts.Length > 0)
                {
                    foreach (ManagedObjectReference hostMor in peeredHosts)
                    {
                        var hostname = m_basicsConnector.GetDynamicProperty<string>(hostMor, "name");
                        if (hostname.Equals(requiredHostName))
                        {
                            return computeResourceMor;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Like GetComputeResource, but matches hosts by their type and Value strings, so no name
        /// queries are made.
        /// </summary>
        public ManagedObjectReference GetComputeResourceOfHost(ManagedObjectReference datacenterMor,
            ManagedObjectReference hostMor)
        {
            var computeResources =
                GetComputeResourcesForDatacenter(datacenterMor);

            foreach (object[] computeResource in computeResources)
            {
                var computeResourceMor = (ManagedObjectReference)computeResource[0];
                var peeredHosts = m_basicsConnector.GetDynamicProperty<ManagedObjectReference[]>(computeResourceMor,
                    "host");
                if (peeredHosts != null && peeredHosts.Length > 0)
                {
                    foreach (ManagedObjectReference peeredHost in peeredHosts)
                    {
                        if (peeredHost.type.Equals(hostMor.type) && peeredHost.Value.Equals(hostMor.Value))
                        {
                            return computeResourceMor;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Concatenates ComputeResource descendants and then ClusterComputeResource descendants
        /// found under the datacenter's "hostFolder". A failure is passed to Error and then
        /// rethrown with throw, which keeps the original stack trace.
        /// </summary>
        private ArrayList GetComputeResourcesForDatacenter(ManagedObjectReference datacenterMor)
        {
            try
            {
                s_logger.Info($"Getting compute resources for {datacenterMor}");
                ManagedObjectReference hostFolderMor = m_basicsConnector.GetMoRefProp(datacenterMor, "hostFolder");
                ArrayList localResult = m_basicsConnector.GetDecendentMoRefs(hostFolderMor, "ComputeResource");
                localResult.AddRange(m_basicsConnector.GetDecendentMoRefs(hostFolderMor, "ClusterComputeResource"));

                return localResult;
            }
            catch (Exception ex)
            {
                Error(ex, $"failed geeting compute resources for {datacenterMor}");
                throw;
            }
        }

        /// <summary>
        /// Projects the first element of each object[] row to a reference. An empty list gives an
        /// empty array, and a row whose first element is not a reference throws
        /// InvalidCastException.
        /// </summary>
        private static ManagedObjectReference[] ConvertResultToArray(ArrayList arrayList)
        {
            var array = new ManagedObjectReference[arrayList.Count];
            for (int i = 0; i < arrayList.Count; i++)
            {
                array[i] = (ManagedObjectReference)((object[])arrayList[i])[0];
            }
            return array;
        }

        public ManagedObjectReference[] GetDataCenters()
        {
            // Queries Datacenter descendants with a null root reference.
            return ConvertResultToArray(m_basicsConnector.GetDecendentMoRefs(null, "Datacenter"));
        }

        public ManagedObjectReference[] GetClusterHosts(ManagedObjectReference clusterMor)
        {
            return m_basicsConnector.GetDynamicProperty<ManagedObjectReference[]>(clusterMor, "host");
        }

        public ManagedObjectReference[] GetVMs(ManagedObjectReference datacenterMor)
        {
            ManagedObjectReference vmFolderMor = m_basicsConnector.GetMoRefProp(datacenterMor, "vmFolder");
            // Returns the VirtualMachine-type descendants of the datacenter's "vmFolder".
            return ConvertResultToArray(m_basicsConnector.GetDecendentMoRefs(vmFolderMor, c_entityVirtualMachineType));
        }

        public ManagedObjectReference[] GetVApps(ManagedObjectReference datacenterMor)
        {
            ManagedObjectReference vmFolderMor = m_basicsConnector.GetMoRefProp(datacenterMor, "vmFolder");
            return
               ConvertResultToArray(m_basicsConnector.GetDecendentMoRefs(vmFolderMor,
                        "VirtualApp"));
        }

        public ManagedObjectReference[] GetVMFolders(ManagedObjectReference datacenterMor)
        {
            ManagedObjectReference vmFolderMor = m_basicsConnector.GetMoRefProp(datacenterMor, "vmFolder");
            return
               ConvertResultToArray(m_basicsConnector.GetDecendentMoRefs(vmFolderMor,
                        "Folder"));
        }

        /// <summary>
        /// Takes only element [0] of each ComputeResource's "host" array. A resource with several
        /// hosts contributes just its first, and an empty array throws IndexOutOfRangeException.
        /// </summary>
        public ManagedObjectReference[] GetHosts(ManagedObjectReference datacenterMor)
        {

            ManagedObjectReference parentFolder = m_basicsConnector.GetMoRefProp(datacenterMor, "hostFolder");
            ManagedObjectReference[] computeResources =
                ConvertResultToArray(m_basicsConnector.GetDecendentMoRefs(parentFolder, "ComputeResource"));
            return
                computeResources.Select(
                    mor => m_basicsConnector.GetDynamicProperty<ManagedObjectReference[]>(mor, "host")[0]).ToArray();
        }

        /// <summary>
        /// Fetches the host's vMotion NICs and deselects each one for the "vmotion" NIC type
        /// through the host's virtualNicManager. Each NIC that is deselected is recorded under the
        /// host's Value key.
        /// </summary>
        public void DisableHostVMotion(ManagedObjectReference hostMor)
        {
            var hostConfigManager = GetHostConfigManager(hostMor);
            var virtualNicManager = hostConfigManager.virtualNicManager;
            var vmotionNics = GetVMotionNics(hostConfigManager);
            // TryAdd keeps any list that already exists, so repeated calls for the same host
            // append to the earlier record.
            m_disabledVMotionHostNics.TryAdd(hostMor.Value, new List<string>());
            foreach (var q in vmotionNics)
            {
                try
                {

                    s_logger.Info($"trying to disable nic {q.device} for host {hostMor}");
                    m_basicsConnector.DeselectVnicForNicType(virtualNicManager, "vmotion", q.device);
                    // The device is recorded only after the deselect call returns, so the list
                    // holds only NICs actually deselected.
                    m_disabledVMotionHostNics[hostMor.Value].Add(q.device);
                    s_logger.Info($"nic {q.device} for host {hostMor} is disabled");
                }
                catch (Exception e)
                {
                    // A failure on one NIC is logged and the loop moves on, and the method does
                    // not report partial failure to its caller.
                    s_logger.Info(e, $"fail to disable nic {q.device} for host {hostMor}");
                }
            }
        }
    }
}
