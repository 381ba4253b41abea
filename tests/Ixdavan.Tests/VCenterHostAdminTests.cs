/*
 * Runs host administration calls through Basics and BasicsConnector against the process that the
 * VCenterStandInProcess fixture starts. The calls cover maintenance mode, SSH and firewall
 * settings, traffic shaping on port groups and distributed port groups, performance counters,
 * storage profiles with PBM compliance, and the unresolved VMFS volume query. The constructor
 * gives each test its own login, but every test in the class shares the fixture process, so
 * changes such as the added port group or the auto power-on settings stay for later tests. PBM
 * calls use a second connection that reuses the vCenter login cookie.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using PbmApi;
using VCenterConnectionLayer;
using Vim25Api;
using Xunit;

namespace Ixdavan.Tests
{
    /// <summary>
    /// All three test classes here share the "Tweaks" collection, so xUnit does not run them in
    /// parallel with one another.
    /// </summary>
    [Collection("Tweaks")]
    public class VCenterHostAdminTests : IClassFixture<VCenterStandInProcess>
    {
        private readonly VCenterStandInProcess m_vcenter;
        private readonly BasicsConnector m_connector;
        private readonly Basics m_basics;

        /// <summary>
        /// xUnit runs this once per test, so each test logs in again with the fixture's default
        /// credentials and gets its own connector and Basics over the one shared process.
        /// </summary>
        public VCenterHostAdminTests(VCenterStandInProcess vcenter)
        {
            m_vcenter = vcenter;
            m_connector = vcenter.Connect();
            m_basics = new Basics(vcenter.Host, m_connector);
        }

        [Fact]
        public async Task HostIsAdministeredMeasuredAndItsStorageAnsweredThroughBasics()
        {
            // The test uses esx2 because esx1 holds a powered-on VM and refuses maintenance mode,
            // as the next test shows.
            ManagedObjectReference host = m_basics.GetHostMor("dc1", "esx2.lab.local");
            // EnterHostMaintenanceMode returns a task reference, and WaitForTask blocks on it with
            // a 10000 limit and no result callback, so the runtime check sees the finished state.
            m_connector.WaitForTask(m_basics.EnterHostMaintenanceMode(host), 10000, null);
            Assert.True(m_basics.GetHostRuntimeInfo(host).inMaintenanceMode);
            m_connector.WaitForTask(m_basics.ExitHostMaintenanceMode(host), 10000, null);
            Assert.False(m_basics.GetHostRuntimeInfo(host).inMaintenanceMode);

            m_basics.SetSshDaemonRunning(host, "TSM-SSH", true);
            m_basics.SetSshFirewallEnabled(host, true);
            m_basics.GetSshAccessibility(host, out bool sshRunning, out string sshService, out bool firewallOpen, out bool firewallValid, out bool lockdown);
            Assert.Equal(new object[] { true, "TSM-SSH", true, true, false }, new object[] { sshRunning, sshService, firewallOpen, firewallValid, lockdown });

            HostConfigManager managers = m_basics.GetHostConfigManager(host);
            // The lookup re-reads the host's network config on every call, so each one sees the
            // latest port groups. SingleOrDefault gives null for a missing name and throws if two
            // groups share it.
            Func<string, HostPortGroup> portGroup = name => m_basics.GetHostConfigInfo(host).network.portgroup.SingleOrDefault(p => p.spec.name == name);
            m_basics.AddPortGroup(managers.networkSystem, portGroup("VM Network"), "ixdavan-replication");
            m_basics.UpdatePortgroupTrafficShapingPolicy(managers.networkSystem, portGroup("ixdavan-replication"),
                new TrafficShapingPolicy { Enabled = true, AverageBandwithKbitsPerSec = 100000, PeakBandwithKbitsPerSec = 200000, BurstSizeKB = 1024 });
            HostNetworkTrafficShapingPolicy shaping = portGroup("ixdavan-replication").spec.policy.shapingPolicy;
            // The L suffixes are required: these fields come back as long, and a boxed int never
            // equals a boxed long, so plain 100000 would fail.
            Assert.Equal(new object[] { true, 100000L, 200000L, 1024L, "vSwitch0" },
                new object[] { shaping.enabled, shaping.averageBandwidth, shaping.peakBandwidth, shaping.burstSize, portGroup("ixdavan-replication").spec.vswitchName });

            ManagedObjectReference dvPortGroup = m_connector.GetDecendentMoRef(null, "DistributedVirtualPortgroup", "dv-backend");
            // One call shapes both directions. The check reads enabled and peak from the outbound
            // policy and the average from the inbound one, and it also expects overrides allowed
            // and configVersion "2".
            m_basics.UpdateDVPortgroupTrafficShapingPolicies(dvPortGroup, new TrafficShapingPolicy { Enabled = true, AverageBandwithKbitsPerSec = 50000, PeakBandwithKbitsPerSec = 80000, BurstSizeKB = 512 });
            DVPortgroupConfigInfo dvConfig = m_basics.GetDynamicProperty<DVPortgroupConfigInfo>(dvPortGroup, "config");
            Assert.Equal(new object[] { true, true, 50000L, 80000L, "2" }, new object[] { dvConfig.policy.shapingOverrideAllowed,
                dvConfig.defaultPortConfig.outShapingPolicy.enabled.value, dvConfig.defaultPortConfig.inShapingPolicy.averageBandwidth.value,
                dvConfig.defaultPortConfig.outShapingPolicy.peakBandwidth.value, dvConfig.configVersion });

            ManagedObjectReference vm = m_connector.GetDecendentMoRef(null, "VirtualMachine", "web01");
            PerfMetricId[] available = m_basics.QueryAvailablePerfMetric(vm, 20);
            PerfCounterInfo usage = m_basics.QueryPerfCounter(available.Select(m => m.counterId).ToArray()).Single(c => c.groupInfo.key == "cpu" && c.nameInfo.key == "usagemhz");
            var metric = (PerfEntityMetric)m_basics.QueryPerf(new List<PerfQuerySpec>
            {
                new PerfQuerySpec { entity = vm, metricId = new[] { new PerfMetricId { counterId = usage.key, instance = "" } }, intervalId = 20, intervalIdSpecified = true, maxSample = 3, maxSampleSpecified = true },
            }).Single();
            Assert.Equal(3, metric.sampleInfo.Length);
            Assert.All(metric.sampleInfo, s => Assert.Equal(20, s.interval));
            long[] samples = ((PerfMetricIntSeries)metric.value.Single()).value;
            // Each expected value comes from its sample's timestamp. UTC ticks divided by twenty
            // seconds of ticks give a slot number, and the value is 2 × (200 + 50 × (slot mod
            // 10)). A slot ending in 3 gives 2 × 350 = 700, so the values run from 400 to 1300.
            Assert.Equal(metric.sampleInfo.Select(s => 2 * (200 + 50 * (s.timestamp.ToUniversalTime().Ticks / TimeSpan.FromSeconds(20).Ticks % 10))), samples);

            // The names passed are left out of the result, as the next check shows for "Silver".
            // Gold is expected to relate to datastore-16 alone.
            PbmProfileWitHDataStoreInfo gold = m_basics.GetStorageProfiles(new[] { "Silver" }).Single(p => p.Name == "Gold");
            Assert.Equal(new[] { "datastore-16" }, gold.RelatedDataStore.Select(h => h.hubId));
            Assert.DoesNotContain(m_basics.GetStorageProfiles(new[] { "Silver" }), p => p.Name == "Silver");
            PbmConnection pbm = ConnectPbm();
            // PbmQueryProfile yields ids only, so the content of each id is fetched to match on
            // the name "Gold". That costs one PbmRetrieveContent call per profile.
            PbmProfileId goldId = pbm.Service.PbmQueryProfile(pbm.ProfileManager, pbm.StorageResourceType, null)
                .Single(id => pbm.Service.PbmRetrieveContent(pbm.ProfileManager, new[] { id }).Single().name == "Gold");
            PbmComplianceResult[] compliance = pbm.Service.PbmCheckCompliance(pbm.ServiceContent.complianceManager,
                new[] { new PbmServerObjectRef { objectType = "virtualMachine", key = "vm-31" }, new PbmServerObjectRef { objectType = "virtualMachine", key = "vm-42" } }, goldId);
            Assert.Equal(new[] { "vm-31:compliant", "vm-42:nonCompliant" }, compliance.Select(c => c.entity.key + ":" + c.complianceStatus));

            HostUnresolvedVmfsVolume[] unresolved = null;
            Exception error = null;
            var completed = new ManualResetEventSlim();
            // The event-based call reports only through this Completed event, so the handler is
            // attached before the call starts. Result is read only when Error is null, because
            // reading it after a failure throws.
            m_connector.VimService.QueryUnresolvedVmfsVolumeCompleted += (sender, e) =>
            {
                error = e.Error;
                unresolved = e.Error == null ? e.Result : null;
                completed.Set();
            };
            await Task.Run(() => m_connector.VimService.QueryUnresolvedVmfsVolumeAsync(managers.storageSystem));
            // The wait is bounded at 10 seconds, so a callback that never comes fails the test
            // instead of hanging it. Set and Wait also make the handler's writes visible here.
            Assert.True(completed.Wait(10000));
            Assert.Null(error);
            Assert.Equal(new[] { "ds-shared 5f0c1a2b-00000016" }, unresolved.Select(v => v.vmfsLabel + " " + v.vmfsUuid));
        }

        [Fact]
        public void HostWithPoweredOnVmsRefusesMaintenanceModeAndStaysOut()
        {
            ManagedObjectReference host = m_basics.GetHostMor("dc1", "esx1.lab.local");
            // The fault surfaces from WaitForTask, not from EnterHostMaintenanceMode, so the task
            // starts and then fails. The host must still report that it is out of maintenance
            // mode.
            var fault = Assert.Throws<VMwareFaultException>(() => m_connector.WaitForTask(m_basics.EnterHostMaintenanceMode(host), 10000, null));
            Assert.Contains("powered-on virtual machine", fault.Message);
            Assert.False(m_basics.GetHostRuntimeInfo(host).inMaintenanceMode);
        }

        [Fact]
        public void VmsAreSetToPowerOnWithTheirHost()
        {
            ManagedObjectReference host = m_basics.GetHostMor("dc1", "esx1.lab.local");
            m_basics.SetAutoPowerOn(host, new ManagedObjectReference { type = "VirtualMachine", Value = "vm-31" });
            m_basics.SetAutoPowerOn(host, new ManagedObjectReference { type = "VirtualMachine", Value = "vm-42" });

            var config = m_basics.GetDynamicProperty<HostAutoStartManagerConfig>(m_basics.GetHostConfigManager(host).autoStartManager, "config");
            Assert.True(config.defaults.enabled);
            Assert.Equal(new[] { "vm-31 powerOn 1", "vm-42 powerOn 1" }, config.powerInfo.Select(p => p.key.Value + " " + p.startAction + " " + p.startOrder));
        }

        [Fact]
        public void BatchWritingMuchToStandardErrorEnds()
        {
            // Task.Run with Wait(10000) turns a hang into a failed assertion. 200000 bytes exceeds
            // a common 64 KB pipe buffer, so a child whose standard error is not being read would
            // block once the pipe fills.
            Assert.True(Task.Run(() => m_basics.RunBatch("/bin/sh", new[] { "-c", "head -c 200000 /dev/zero >&2" })).Wait(10000));
        }

        [Fact]
        public void UnknownCounterIsRefusedAndNotDescribed()
        {
            ManagedObjectReference vm = m_connector.GetDecendentMoRef(null, "VirtualMachine", "web01");
            // The ?? lets both a null and an empty array pass for an unknown counter id.
            Assert.Empty(m_basics.QueryPerfCounter(new[] { 999999 }) ?? new PerfCounterInfo[0]);
            Assert.ThrowsAny<Exception>(() => m_basics.QueryPerf(new List<PerfQuerySpec>
            {
                new PerfQuerySpec { entity = vm, metricId = new[] { new PerfMetricId { counterId = 999999, instance = "" } }, intervalId = 20, intervalIdSpecified = true },
            }));
        }

        [Theory]
        [InlineData(Pbm.off, false)]
        [InlineData(Pbm.auto, true)]
        public void WithoutPbmStorageProfilesAreSkippedOrRefusedInAutoMode(int pbmTweak, bool refused)
        {
            TweaksCollection.WithTweaks("t_isPbmEnabled=" + pbmTweak + "\n", () =>
            {
                // A new connector and Basics are built inside the callback so that they are
                // created while the tweak is in effect; m_connector was made before it. PbmExist
                // is expected to be false for both values.
                BasicsConnector connector = m_vcenter.Connect();
                Assert.False(connector.PbmExist);
                var basics = new Basics(m_vcenter.Host, connector);
                if (refused)
                {
                    Assert.Throws<NotSupportedException>(() => basics.GetStorageProfiles(new string[0]));
                }
                else
                {
                    Assert.Empty(basics.GetStorageProfiles(new string[0]));
                }
            });
        }

        /// <summary>
        /// A PBM connection in the session of the test's login, as 008's ExtendedAppUtil makes one.
        /// </summary>
        private PbmConnection ConnectPbm()
        {
            string url = "https://" + m_vcenter.Host + "/pbm";
            // This takes the first cookie that the login stored for the /sdk address; the indexer
            // throws if there is none.
            Cookie cookie = m_connector.GetCookies(new Uri("https://" + m_vcenter.Host + "/sdk"))[0];
            var pbm = new PbmConnection("ServiceInstance");
            // ClientConnect sends that cookie, so the PBM calls run in the session of the existing
            // login.
            new ServicePbmUtil(url, pbm).ClientConnect(cookie);
            return pbm;
        }
    }
}
