/*
 * VCenterStandInProcess launches the vCenter process under mono and collects its standard output
 * lines on a background event. It reads the port the process announces in a "PORT=" line to build
 * Host, and on dispose it drops pooled HTTP connections and kills the process.
 * VCenterInventoryTests uses it as a class fixture: each test logs in through Connect and wraps
 * the connector in Basics. The tests cover inventory lookup and entity information, folder
 * creation and datastore moves, cluster settings, not-found errors, custom tasks seen through a
 * property collector, failing tasks, events raising alarms, and role checks for two users. All
 * tests in a class share one process, so state they change stays for later tests.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using VCenterConnectionLayer;
using VCenterConnectionLayer.EntityInformation;
using Vim25Api;
using Xunit;

namespace Ixdavan.Tests
{
    /// <summary>
    /// Starts the vCenter stand-in (build output of stubs/VCenter/VCenterStandIn.csproj, with its Inventory.xml) on a
    /// free port, keeps the lines it prints, and stops it on dispose.
    /// </summary>
    public sealed class VCenterStandInProcess : IDisposable
    {
        /// <summary>
        /// These must be const, because the InlineData attribute of the role theory takes them as
        /// compile-time arguments; they are also the defaults of Connect and are passed on the
        /// command line.
        /// </summary>
        public const string User = "administrator@vsphere.local";
        public const string Password = "stand-in-pass";

        private readonly Process m_process;
        /// <summary>
        /// The output handler fills this on a thread-pool thread, so every access goes through
        /// lock(m_lines).
        /// </summary>
        private readonly List<string> m_lines = new List<string>();

        public VCenterStandInProcess()
        {
            string exe = Path.Combine(ExtensionRegistrationTests.ProgramFolder.BuildOutput("stubs/VCenter/bin"), "VCenterStandIn.exe");
            // The process is given port 0, and the port it actually uses is read back from its
            // output below. Only standard output is redirected.
            m_process = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" 0 {User} {Password}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            m_process.OutputDataReceived += (s, e) =>
            {
                lock (m_lines)
                {
                    // A null Data marks the end of the stream and is not stored.
                    if (e.Data != null)
                    {
                        m_lines.Add(e.Data);
                    }
                }
            };
            // The handler is attached first, so no line arrives before something is listening.
            m_process.BeginOutputReadLine();
            Host = "127.0.0.1:" + WaitFor("PORT=").Substring("PORT=".Length);
        }

        public string Host { get; }

        public List<string> Lines
        {
            get
            {
                // A copy is returned under the lock, so callers can enumerate it while the handler
                // keeps adding lines.
                lock (m_lines)
                {
                    return m_lines.ToList();
                }
            }
        }

        public BasicsConnector Connect(string user = User, string password = Password)
        {
            // Every call creates a separate connector and a separate login; callers that make
            // extra ones disconnect them themselves.
            var connector = new BasicsConnector("tests", Host);
            connector.Connect(user, password);
            return connector;
        }

        /// <summary>
        /// The first printed line that holds <paramref name="text"/>, waited for up to 30 seconds.
        /// </summary>
        public string WaitFor(string text)
        {
            // 300 polls of 100 ms each make the 30-second limit. Each poll copies the whole line
            // list.
            for (int i = 0; i < 300; i++)
            {
                string line = Lines.FirstOrDefault(l => l.Contains(text));
                if (line != null)
                {
                    return line.Trim();
                }

                Thread.Sleep(100);
            }

            throw new TimeoutException("the stand-in vCenter printed no '" + text + "':\n" + string.Join("\n", Lines));
        }

        public void Dispose()
        {
            // This closes the framework's pooled connections to the /sdk address before the
            // process dies, so none stays open to the killed port.
            ServicePointManager.FindServicePoint(new Uri("https://" + Host + "/sdk")).CloseConnectionGroup(null);
            m_process.Kill();
            // Waiting for the exit ensures the process is gone before its handle is disposed.
            m_process.WaitForExit();
            m_process.Dispose();
        }
    }

    [Collection("Tweaks")]
    public class VCenterInventoryTests : IClassFixture<VCenterStandInProcess>
    {
        private readonly VCenterStandInProcess m_vcenter;
        private readonly BasicsConnector m_connector;
        private readonly Basics m_basics;

        public VCenterInventoryTests(VCenterStandInProcess vcenter)
        {
            m_vcenter = vcenter;
            m_connector = vcenter.Connect();
            m_basics = new Basics(vcenter.Host, m_connector);
        }

        [Fact]
        public void InventoryIsFoundByNameAndByReferenceAndReadAsEntityInformation()
        {
            ManagedObjectReference dc = m_basics.GetDataCenterMor("dc1");
            ManagedObjectReference host = m_basics.GetHostMor(dc, "esx1.lab.local");
            Assert.Equal("host-14", host.Value);
            Assert.Equal("esx1.lab.local", m_basics.GetObjectName(host));
            // These lists are compared unsorted, so their order is part of what is checked. Only
            // the VM list is sorted first.
            Assert.Equal(new[] { "domain-c10" }, m_basics.GetClusters(dc).Select(c => c.Value));
            Assert.Equal(new[] { "host-14", "host-15" }, m_basics.GetClusterHosts(m_basics.GetClusters(dc)[0]).Select(h => h.Value));
            Assert.Equal(new[] { "host-68", "host-72" }, m_basics.GetHosts(m_basics.GetDataCenterMor("dc2")).Select(h => h.Value));
            Assert.Equal(new[] { "vm-31", "vm-32", "vm-42" }, m_basics.GetVMs(dc).Select(v => v.Value).OrderBy(v => v));
            Assert.Equal("resgroup-v41", m_basics.GetVAppMor(dc, "shop").Value);
            Assert.Equal("datastore-18", m_basics.GetDatastoreMor(dc, "ds-local").Value);
            Assert.Equal(VirtualMachinePowerState.poweredOff, m_basics.GetDynamicProperty<VirtualMachineRuntimeInfo>(new ManagedObjectReference { type = "VirtualMachine", Value = "vm-32" }, "runtime").powerState);

            ManagedObjectReference vmFolder = m_basics.GetDataCenterVMFolerMor(dc);
            List<BasicEntityInformation> vmEntities = m_basics.GetVMFolderDescendantEntityInformation(vmFolder).ToList();
            // Only db01 and shop-app are expected as VM entities here. web01 (vm-31) is absent,
            // its parent folder is group-v21, and a folder named "Protected" is among the
            // entities.
            Assert.Equal(new[] { "db01", "shop-app" }, vmEntities.OfType<VirtualMachineEntityInformation>().Select(v => v.Name).OrderBy(n => n));
            VirtualMachineEntityInformation web = m_basics.GetVmEntityInformation(new ManagedObjectReference { type = "VirtualMachine", Value = "vm-31" });
            Assert.Equal("group-v21", web.ParentFolder.Value);
            Assert.NotNull(web.Uuids);
            Assert.Equal("shop", vmEntities.OfType<VAppEntityInformation>().Single().Name);
            Assert.Contains(vmEntities, e => e.Name == "Protected");

            ManagedObjectReference hostFolder = m_basics.GetMoRefProp(dc, "hostFolder");
            // An ordinal sort puts capitals first, so "Databases" and "Resources" come before
            // "cluster1". A culture-aware sort would put "cluster1" first.
            Assert.Equal(new[] { "Databases", "Resources", "cluster1", "esx1.lab.local", "esx2.lab.local" },
                m_basics.GetHostFolderDescendantEntityInformation(hostFolder, true).Select(e => e.Name).OrderBy(n => n, StringComparer.Ordinal));
            Assert.Equal(new[] { "ds-local", "ds-shared" },
                m_basics.GetDatastoresInformationFromDatacenter(m_basics.GetMoRefProp(dc, "datastoreFolder")).Select(e => e.Name).OrderBy(n => n, StringComparer.Ordinal));
            ManagedObjectReference networkFolder = m_basics.GetRootNetworkFolder(dc);
            Assert.Contains(m_basics.GetNetworksInformation(networkFolder), e => e.Name == "VM Network");
            Assert.Equal(new[] { "dv-backend", "dvs-main-DVUplinks" }, m_basics.GetDistributedVirtualPortgroupEntities(networkFolder).Select(e => e.Name).OrderBy(n => n));
            // The host's networks are expected in this order: a standard network, a distributed
            // port group, then an opaque network.
            Assert.Equal(new[] { "network-17", "dvportgroup-19", "opaquenetwork-20" }, m_basics.GetHostNetworks(host).Select(n => n.Value));
            Assert.Equal("nsx-segment", m_basics.GetOpaqueNetworkEntities(networkFolder).Single().Name);
        }

        [Fact]
        public void DatastoreFolderIsCreatedOnceAndADatastoreMovedIntoItAndBack()
        {
            ManagedObjectReference dc = m_basics.GetDataCenterMor("dc2");
            ManagedObjectReference datastoreFolder = m_basics.GetMoRefProp(dc, "datastoreFolder");
            ManagedObjectReference folder = m_basics.CreateFolder(datastoreFolder, "archive");
            // A second CreateFolder with the same name must return the existing folder rather than
            // a new one or a fault.
            Assert.Equal(folder.Value, m_basics.CreateFolder(datastoreFolder, "archive").Value);

            ManagedObjectReference datastore = m_basics.GetDatastoreMor(dc, "ds-pod1");
            // The original parent is kept so the datastore can be moved back into it at the end.
            ManagedObjectReference pod = m_basics.GetMoRefProp(datastore, "parent");
            m_basics.MoveDatastoreToFolder(datastore, folder);
            Assert.Equal(folder.Value, m_basics.GetMoRefProp(datastore, "parent").Value);
            Assert.Equal(new[] { "ds-pod1" }, m_basics.GetDatastoresInformationFromDatacenter(folder).Select(e => e.Name));
            m_basics.MoveDatastoreToFolder(datastore, pod);
            Assert.Equal(pod.Value, m_basics.GetMoRefProp(datastore, "parent").Value);
        }

        [Fact]
        public void ClusterKeepsItsSettingsAndTakesChangesOneAtATime()
        {
            ManagedObjectReference cluster = m_basics.GetClusters(m_basics.GetDataCenterMor("dc1"))[0];
            // The spec sets only DRS. The read-back must keep HA (dasConfig) disabled as it was,
            // so a partial spec is merged into the settings rather than replacing them.
            m_basics.SetClusterConfiguration(cluster, new ClusterConfigSpecEx { drsConfig = new ClusterDrsConfigInfo { enabled = true, enabledSpecified = true } });
            var config = (ClusterConfigInfoEx)m_basics.GetComputeResourceConfiguration(cluster);
            Assert.Equal(new[] { false, true }, new[] { config.dasConfig.enabled, config.drsConfig.enabled });

            m_basics.SetClusterConfiguration(cluster, new ClusterConfigSpecEx { dasConfig = new ClusterDasConfigInfo { enabled = true, enabledSpecified = true } });
            config = (ClusterConfigInfoEx)m_basics.GetComputeResourceConfiguration(cluster);
            Assert.Equal(new[] { true, true }, new[] { config.dasConfig.enabled, config.drsConfig.enabled });
        }

        [Fact]
        public void ObjectsThatAreNotThereAreReportedAsNotFound()
        {
            Assert.Throws<VMBasicsDatacenterNotFoundException>(() => m_basics.GetDataCenterMor("no-such-dc"));
            Assert.Throws<VMBasicsObjectNotFoundException>(() => m_basics.GetTaskInfo(new ManagedObjectReference { type = "Task", Value = "task-999" }));
        }

        [Fact]
        public void CustomTaskRunsToSuccessAndIsSeenByAPropertyFilter()
        {
            ManagedObjectReference vm = new ManagedObjectReference { type = "VirtualMachine", Value = "vm-31" };
            // The task is created on vm-31, and its entityName is filled in from that VM's name.
            TaskInfo task = m_basics.CreateTask("com.ixdavan.task.protect", vm, "Protecting web01");
            Assert.Equal("web01", task.entityName);

            ManagedObjectReference collector = m_basics.GetOrCreatePropertyCollector();
            m_basics.CreateFilter(collector, new PropertyFilterSpec
            {
                propSet = new[] { new PropertySpec { type = "Task", pathSet = new[] { "info.state" } } },
                objectSet = new[] { new ObjectSpec { obj = task.task } }
            }, false);
            // An empty version makes WaitForUpdates return the current state at once.
            // CheckForUpdates with that version returns null because nothing has changed yet.
            string initial = m_basics.WaitForUpdates(collector, "").version;
            Assert.Null(m_basics.CheckForUpdates(collector, initial));

            m_basics.RunTask(task.task);
            m_basics.UpdateTaskProgress(task.task, 50, null);
            Assert.Equal("Protecting web01", m_basics.GetTaskDescription(task.task).message);
            m_basics.CompleteTask(task.task, true);
            // The non-null start value shows that the callback really ran and passed null, rather
            // than never being called.
            object result = "unset";
            m_connector.WaitForTask(task.task, 5000, r => result = r);
            Assert.Null(result);

            // The state changes since the initial version make WaitForUpdates return a newer
            // version.
            Assert.NotEqual(initial, m_basics.WaitForUpdates(collector, initial).version);
            m_basics.DestroyPropertyCollectorIfPossible(collector);
        }

        [Theory]
        [InlineData(false, typeof(GenericVmConfigFault))]
        [InlineData(true, typeof(RequestCanceled))]
        public void TaskThatEndsInErrorSurfacesItsFault(bool cancel, Type faultType)
        {
            TaskInfo task = m_basics.CreateTask("com.ixdavan.task.protect", m_basics.GetRootFolder());
            m_basics.RunTask(task.task);
            if (cancel)
            {
                m_basics.CancelTask(task.task);
            }
            else
            {
                // Completing with false must fail the task with GenericVmConfigFault, while
                // cancelling must give RequestCanceled. Either way, a finished task cannot be run
                // again.
                m_basics.CompleteTask(task.task, false);
            }

            var e = Assert.Throws<VMwareFaultException>(() => m_connector.WaitForTask(task.task, 5000, null));
            Assert.IsType(faultType, e.Fault);
            Assert.Throws<VMBasicsException>(() => m_basics.RunTask(task.task));
        }

        [Fact]
        public void EventPostedIsReadBackAndRaisesItsAlarm()
        {
            // This clears alarms left by earlier runs in the same process. As the last check
            // shows, it removes every alarm whose name begins with the text given.
            m_basics.RemoveAlarms("Ixdavan test");
            m_basics.CreateAlarm("com.ixdavan.event.failed", "com.ixdavan.event.ok", "Ixdavan test alarm", "raised by the tests", null);
            Assert.Empty(m_basics.GetVcAlarmsOnInfo());

            TaskInfo task = m_basics.CreateTask("com.ixdavan.task.protect", m_basics.GetRootFolder());
            // Posting the first event id of the alarm is what must raise it. Before the post, no
            // alarm is on.
            m_basics.PostEventEx("com.ixdavan.event.failed", new Dictionary<string, object> { { "vm", "web01" } }, task, DateTime.UtcNow);

            // Events from the last five minutes come back as comma-separated lines. The expected
            // line ends with the source, the event id and its arguments as key=value.
            Assert.Contains(m_basics.QueryEvents(TimeSpan.FromMinutes(5)), line => line.EndsWith(",Ixdavan,com.ixdavan.event.failed vm=web01"));
            Assert.Equal("Ixdavan test alarm", m_basics.GetVcAlarmsOnInfo().Single().name);

            m_basics.RemoveAlarms("Ixdavan test");
            Assert.DoesNotContain(m_basics.GetVcAlarmsInfo(), a => a.name.StartsWith("Ixdavan test"));
        }

        [Theory]
        [InlineData(VCenterStandInProcess.User, VCenterStandInProcess.Password, true, -1)]
        [InlineData("viewer", "viewer-pass", false, -2)]
        public void AdministratorIsTheUserWithTheAdminRoleOnTheRootFolder(string user, string password, bool administrator, int role)
        {
            // This logs in as the user under test on a separate connector, which is disconnected
            // at the end.
            BasicsConnector connector = m_vcenter.Connect(user, password);
            var basics = new Basics(m_vcenter.Host, connector);

            Assert.Equal(administrator, basics.IsCurrentUserAdministrator());
            Assert.Equal(new[] { role }, basics.GetEffectiveRoleOfRootFolder());
            // Role 1001 holds Extension.Register for both users. The user's own effective role
            // holds it only for the administrator (-1), not for viewer (-2).
            Assert.Contains("Extension.Register", basics.GetPrivilegeListOfRole(1001));
            Assert.Equal(administrator, basics.GetPrivilegeListOfRole(role).Contains("Extension.Register"));
            connector.Disconnect();
        }
    }
}
