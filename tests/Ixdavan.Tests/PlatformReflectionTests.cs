/*
 * Tests for building, changing, walking, merging and dumping platform reflection trees, for the
 * hypervisor VM list cache, for the size of a WCF contract and for the background rescan loop. In
 * the tree tests, Tree() yields (parent id, Node) pairs in list order. Converter turns each pair
 * into a NodeEntity, and PlatformReflectionBuilder assembles them into an IPlatformReflection.
 * PlatformReflectionController then adds, updates, deletes, merges and links entities in that
 * reflection. TreeProvider runs a TreeJob through the base Collect and reads the result back from
 * the job's context. RescanCache starts the base update loop on its own thread; the test drives
 * that loop with SetReflectionIsReady and reads its counter from the test thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using Ixdavan.Common;
using Ixdavan.Infra;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.Common.VirtualizationManager;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter.Configuration;
using Ixdavan.Zalrolin.Reflection.HypervisorReflectionInterface;
using Ixdavan.Zalrolin.Reflection.Interfaces.Platform;
using Ixdavan.Zalrolin.Reflection.Interfaces.Platform.Jobs;
using Ixdavan.Zalrolin.Reflection.Platform;
using Ixdavan.Zalrolin.Reflection.Platform.Jobs;
using Ixdavan.Zalrolin.Reflection.ReflectionInterfaces;
using Ixdavan.Zalrolin.Reflection.ReflectionInterfaces.Platform.Jobs;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Ixdavan.Tests
{
    /// <summary>
    /// Platform reflection trees (021), the rescan cache (022) and the hypervisor VM list (020).
    /// The platform module's parts (raw nodes, converter, enumerator, jobs, cache subclasses) are
    /// played by the small classes at the bottom.
    /// </summary>
    public class PlatformReflectionTests
    {
        /// <summary>
        /// The change callback runs inside the job, right after the build and before the reflection
        /// is stored. Its asserts therefore see the controller acting on the freshly built tree.
        /// </summary>
        [Fact]
        public void ReflectionJobBuildsChangesWalksAndDumpsTheTreeAsJson()
        {
            var provider = new TreeProvider(Tree(), reflection =>
            {
                var controller = new PlatformReflectionController(reflection);
                // c gets a MAC so the JSON dump can be checked for it later.
                Assert.True(controller.Add(new NodeEntity(new Node("c") { Mac = "00:50:56:aa:bb:03" }, Id("root"))).Success());
                // Update replaces a's whole subtree: a1 goes.
                Assert.True(controller.Update(new NodeEntity(new Node("a") { Mac = "00:50:56:aa:bb:0a" }, Id("root"))).Success());
            });

            // The job must have run before this returns, because the reflection and root come out
            // of the job's context.
            var result = provider.CollectReflection(out var tree, out var root);

            Assert.Same(ReflectionResult.OK, result);
            // The depth-first order is root, b, b1, c, a. Update took a out and put it back after
            // c, so a re-added entity ends up last among its parent's children.
            Assert.Equal(new[] { "root", "b", "b1", "c", "a" }, new PlatformReflectionChildrenIterator(root, tree).Select(e => ((NodeId)e.ID).Id));
            // The replacing entity for a carries no children, so a1 is dropped together with the
            // old a.
            Assert.Null(tree.GetEntity(Id("a1")));
            Assert.Equal(new IIdentifier[] { Id("b"), Id("c"), Id("a") }, tree.GetChildren(root));

            // The file name carries the context's fresh Guid, so every run reads its own dump.
            var path = Path.Combine(Utils.GetProcessExecutableDirectoryName(), "reflectionDump\\reflection." + provider.Context.ID + ".js");
            var dump = ReadJsonWhenWritten(path);
            File.Delete(path);
            // The array holds one object per entity: root, b, b1, c and a, which makes five.
            var entities = (JArray)dump["Reflection"];
            Assert.Equal(5, entities.Count);
            var c = entities.Single(e => (string)e["ID"]["Id"] == "c");
            Assert.Equal("root", (string)c["ParentID"]["Id"]);
            // Mac is written as a JSON object. Reading it back through MacAddressJsonConverter
            // restores the colon form.
            Assert.Equal("00:50:56:aa:bb:03", JsonConvert.DeserializeObject<MacAddress>(c["Mac"].ToString(), new MacAddressJsonConverter()).ToString());
            Assert.Equal("00:50:56:aa:bb:0a", (string)entities.Single(e => (string)e["ID"]["Id"] == "a")["Mac"]["Mac"]);
        }

        [Fact]
        public void AFailingConverterFailsTheBuildWithNoReflection()
        {
            var nodes = Tree();
            // Index 2 of Tree() is a1, so the expected message names a1.
            nodes[2].Item2.Bad = true;

            // The builder catches the Converter's exception and returns ConvertFailure, with the
            // exception message as Description. It leaves the out reflection null.
            var result = new PlatformReflectionBuilder<Node>(nodes, new Converter()).Build(out var reflection);

            Assert.Equal(ErrorCode.ConvertFailure, result.ErrorCode);
            Assert.Equal("bad node a1", result.Description);
            Assert.False(result.Success());
            Assert.Null(reflection);
        }

        [Fact]
        public void DeleteRemovesTheSubtreeAndTheLastKnownIteratorSkipsIt()
        {
            var reflection = Build(Tree());
            var controller = new PlatformReflectionController(reflection);

            // Deleting a also removes a1.
            Assert.Same(ReflectionResult.OK, controller.Delete(Id("a")));
            // Deleting an unknown id still returns OK.
            Assert.Same(ReflectionResult.OK, controller.Delete(Id("nothing")));

            Assert.Equal(new[] { "b", "b1", "root" }, reflection.Entities.Select(e => ((NodeId)e.ID).Id).OrderBy(s => s));
            Assert.Equal(new IIdentifier[] { Id("b") }, reflection.GetChildren(Id("root")));
            // a no longer exists, so that start is skipped and only b's subtree is yielded.
            Assert.Equal(new[] { "b", "b1" }, Walk(new PlatformReflectionLastKnownChildrenIterator(reflection, new[] { Id("a"), Id("b") })));
            // Overlapping starts: b's subtree was yielded under root already.
            Assert.Equal(new[] { "root", "b", "b1" }, Walk(new PlatformReflectionLastKnownChildrenIterator(reflection, new[] { Id("root"), Id("b") })));
            // A later start above an earlier one still yields the rest of its subtree.
            Assert.Equal(new[] { "a", "a1", "root", "b", "b1" }, Walk(new PlatformReflectionLastKnownChildrenIterator(Build(Tree()), new[] { Id("a"), Id("root") })));
            // A walk begun before a change goes on over the entities it started with.
            using (var walk = reflection.GetEnumerator())
            {
                Assert.True(walk.MoveNext());
                controller.Add(new NodeEntity(new Node("c"), Id("root")));
                // The first MoveNext took root. Only b and b1 follow; c, added mid-walk, is never
                // reached.
                Assert.True(walk.MoveNext() && walk.MoveNext() && !walk.MoveNext());
            }
        }

        [Fact]
        public void MergeReplacesSubtreesWithTheIncomingEntitiesAndRefusesItself()
        {
            // The incoming reflection holds a under root and d under a.
            var reflection = Build(Tree());
            var incoming = Build(new Enumerator { Pair("root", "a"), Pair("a", "d") });
            var controller = new PlatformReflectionController(reflection);

            // Merging replaces a's subtree: a1 goes and d comes in under a.
            Assert.Same(ReflectionResult.OK, controller.Update(incoming));

            Assert.Equal(new[] { "a", "b", "b1", "d", "root" }, reflection.Entities.Select(e => ((NodeId)e.ID).Id).OrderBy(s => s));
            // The merged-in entity is the incoming instance itself, not a copy.
            Assert.Same(incoming.GetEntity(Id("a")), reflection.GetEntity(Id("a")));
            Assert.Equal(new IIdentifier[] { Id("d") }, reflection.GetChildren(Id("a")));
            // A full rescan from the root leaves exactly its entities: what the platform dropped goes.
            Assert.Same(ReflectionResult.OK, controller.Update(Build(new Enumerator { Pair(null, "root"), Pair("root", "b"), Pair("root", "a") })));
            Assert.Equal(new[] { "a", "b", "root" }, reflection.Entities.Select(e => ((NodeId)e.ID).Id).OrderBy(s => s));
            Assert.Equal(new IIdentifier[] { Id("b"), Id("a") }, reflection.GetChildren(Id("root")));
            // Merging a reflection into itself throws rather than returning a result.
            var error = Assert.Throws<PlatformReflectionException>(() => controller.Update(reflection));
            Assert.Equal(ErrorCode.MergedReflection, error.Error);
        }

        [Fact]
        public void DependentsAreLinkedOnceMissingOnesSkippedAndAFaultReported()
        {
            var nodes = Tree();
            // Index 3 is b. Its dependents are a and an id that no entity has.
            nodes[3].Item2.Dependents = new IIdentifier[] { Id("a"), Id("gone") };
            var reflection = Build(nodes);
            var controller = new PlatformReflectionController(reflection);
            var a = reflection.GetEntity<NodeEntity>(Id("a"));

            // The build already linked b to a: the entity depended on records the dependent's ID,
            // and the unknown "gone" is skipped.
            Assert.Equal(new IIdentifier[] { Id("b") }, a.Associated);
            // Re-linking leaves a single b, not two, so old links are reset before new ones are
            // made.
            Assert.Same(ReflectionResult.OK, controller.ReAssociate());
            Assert.Equal(new IIdentifier[] { Id("b") }, a.Associated);
            controller.UnAssociate();
            Assert.Empty(a.Associated);

            // With Dependents null, GetDependents calls ToArray on null, which throws
            // ArgumentNullException. Associate reports that as AssociateFailure.
            controller.Add(new NodeEntity(new Node("e") { Dependents = null }, Id("root")));
            var result = controller.Associate();
            Assert.Equal(ErrorCode.AssociateFailure, result.ErrorCode);
        }

        [Fact]
        public void CachedVmListCarriesHostsAndVolumesAndIsNullForAnUncachedSite()
        {
            var site = new SiteIdentifier("site-1");
            var cache = new VmCache();
            // vm-1 has a host and two volumes, vm-2 has neither, and vm-3 maps to a null
            // reflection.
            cache.Vms[site] = new Dictionary<VMIdentifier, VirtualMachineReflection>
            {
                [new VMIdentifier("vm-1")] = new VirtualMachineReflection
                {
                    Identifier = new VMIdentifier("vm-1"),
                    Volumes = new List<VMVolumeReflection>
                    {
                        new VMVolumeReflection { VMVolumeInfo = new VMVolumeInfo { DiskLocationParams = new DiskLocationParams(0, 1) } },
                        new VMVolumeReflection { VMVolumeInfo = new VMVolumeInfo { DiskLocationParams = new DiskLocationParams(1, 2) } }
                    }
                },
                [new VMIdentifier("vm-2")] = new VirtualMachineReflection { Identifier = new VMIdentifier("vm-2") },
                [new VMIdentifier("vm-3")] = null
            };
            // Only vm-1 has a host entry; the others come back with a null HostIdentifier.
            cache.Hosts[site] = new Dictionary<VMIdentifier, VMHostInfo> { [new VMIdentifier("vm-1")] = new VMHostInfo { HostIdentifier = new HostIdentifier("host-1") } };

            var vms = cache.GetAllVirtualMachines(site);

            // The null vm-3 entry still produces a list item, whose Identifier is null.
            Assert.Equal(3, vms.Count);
            Assert.Equal(new HostIdentifier("host-1"), vms[0].HostIdentifier);
            // The volumes' attachment info comes from the VmCache override. DiskLocationParams(0,
            // 1) gives controller 0 and unit 1, and (1, 2) gives controller 1 and unit 2.
            Assert.Equal(new uint[] { 0, 1 }, vms[0].Volumes.Select(v => v.DiskAttachmentInfo.ControllerNumber));
            Assert.Equal(new uint[] { 1, 2 }, vms[0].Volumes.Select(v => v.DiskAttachmentInfo.UnitNumber));
            Assert.Equal(new DiskLocationParams(1, 2), vms[0].Volumes[1].DiskLocationParams);
            Assert.Null(vms[1].HostIdentifier);
            Assert.Null(vms[1].Volumes);
            Assert.Null(vms[2].Identifier);
            // site-2 has no VM dictionary, so GetAllVMsInfo returns null and the whole list is
            // null. A missing host dictionary alone only gives an empty lookup.
            Assert.Null(cache.GetAllVirtualMachines(new SiteIdentifier("site-2")));
        }

        [Fact]
        public void ReflectionControllerContractLoadsAsWcfContract()
        {
            // GetContract reads the interface as a WCF service contract and throws if it cannot be
            // described as one.
            var contract = ContractDescription.GetContract(typeof(IVCenterReflectionController));
            // Only methods declared directly on the interface with OperationContract are counted.
            // The contract must expose exactly that many operations.
            var operations = typeof(IVCenterReflectionController).GetMethods().Count(m => m.IsDefined(typeof(OperationContractAttribute), false));
            Assert.Equal(121, operations);
            Assert.Equal(operations, contract.Operations.Count);
        }

        [Fact]
        public void MacAddressWithoutItsJsonPropertyReadsBackEmpty()
        {
            // With no Mac property, the converter still returns a MacAddress, and its text is
            // empty.
            Assert.Equal("", JsonConvert.DeserializeObject<MacAddress>("{}", new MacAddressJsonConverter()).ToString());
        }

        private static JObject ReadJsonWhenWritten(string path)
        {
            // The provider dumps on a background task.
            var deadline = DateTime.UtcNow.AddSeconds(20);
            // Any failure — a missing file, a half-written file that fails to parse, or a locked
            // file — is retried while the deadline has not passed.
            while (true)
            {
                try
                {
                    return JObject.Parse(File.ReadAllText(path));
                }
                catch (Exception) when (DateTime.UtcNow < deadline)
                {
                    // Once the 20 seconds are up, the filter is false and the last exception
                    // escapes, which fails the test.
                    Thread.Sleep(50);
                }
            }
        }

        private static string[] Walk(IPlatformReflectionIterator iterator) => iterator.Select(e => ((NodeId)e.ID).Id).ToArray();

        private static NodeId Id(string id) => new NodeId(id);

        /// <summary>
        /// A null parent marks the tree's root entity.
        /// </summary>
        private static Tuple<IIdentifier, Node> Pair(string parent, string id) => Tuple.Create<IIdentifier, Node>(parent == null ? null : Id(parent), new Node(id));

        /// <summary>
        /// root → a → a1, and root → b → b1, where b depends on a.
        /// </summary>
        private static Enumerator Tree()
        {
            // The list order fixes indices used by the tests: 0 root, 1 a, 2 a1, 3 b, 4 b1. It
            // also fixes the order of each parent's children.
            var nodes = new Enumerator { Pair(null, "root"), Pair("root", "a"), Pair("a", "a1"), Pair("root", "b"), Pair("b", "b1") };
            nodes[1].Item2.Mac = "00:50:56:aa:bb:01";
            nodes[3].Item2.Dependents = new IIdentifier[] { Id("a") };
            return nodes;
        }

        private static IPlatformReflection Build(Enumerator nodes)
        {
            // Any build result other than OK fails the calling test.
            Assert.Same(ReflectionResult.OK, new PlatformReflectionBuilder<Node>(nodes, new Converter()).Build(out var reflection));
            return reflection;
        }

        /// <summary>
        /// Tests compare freshly made NodeIds with the ones stored in entities, so they rely on
        /// StringIdentifier comparing by its string.
        /// </summary>
        internal sealed class NodeId : StringIdentifier
        {
            public NodeId(string id) : base(id)
            {
            }
        }

        /// <summary>
        /// A raw platform object as the enumerator yields it.
        /// </summary>
        internal sealed class Node
        {
            public Node(string id)
            {
                Id = new NodeId(id);
            }

            public NodeId Id { get; }
            public string Mac { get; set; }
            /// <summary>
            /// Dependents defaults to an empty array, so GetDependents works unless a test sets the
            /// array to null.
            /// </summary>
            public IIdentifier[] Dependents { get; set; } = new IIdentifier[0];
            /// <summary>
            /// When set, Converter throws instead of converting the node.
            /// </summary>
            public bool Bad { get; set; }
        }

        internal sealed class NodeEntity : PlatformEntity<NodeId>
        {
            private readonly Node m_node;
            private readonly List<IIdentifier> m_associated = new List<IIdentifier>();

            public NodeEntity(Node node, IIdentifier parentID) : base(node.Id, parentID, PlatformEntityState.Collected)
            {
                m_node = node;
            }

            /// <summary>
            /// A fresh MacAddress is built on each read, and the value is null when the node has no
            /// MAC.
            /// </summary>
            public MacAddress Mac => m_node.Mac == null ? null : new MacAddress(m_node.Mac);
            /// <summary>
            /// Callers get a copy of the links, so the asserts cannot change the entity's list.
            /// </summary>
            public IIdentifier[] Associated => m_associated.ToArray();

            public override object GetReflectionObj() => m_node;

            /// <summary>
            /// The copy shares the same Node but starts with no associations. Only the parent and
            /// last error can be overridden.
            /// </summary>
            public override IPlatformEntity Copy(IIdentifier overrideParentID = null, IPlatformEntityError overrideLastError = null) =>
                new NodeEntity(m_node, overrideParentID ?? ParentID) { LastError = overrideLastError ?? LastError };

            public override IIdentifier[] GetDependents() => m_node.Dependents.ToArray();

            /// <summary>
            /// The entity records the ID of the entity handed to it, once per call.
            /// </summary>
            public override void Associate(IPlatformEntity entity) => m_associated.Add(entity.ID);

            /// <summary>
            /// Reset empties the links; ReAssociate relies on this to avoid duplicates.
            /// </summary>
            public override void Reset() => m_associated.Clear();
        }

        /// <summary>
        /// A list of (parent id, node) pairs, enumerated in insertion order.
        /// </summary>
        internal sealed class Enumerator : List<Tuple<IIdentifier, Node>>, IReflectionEnumerator<Node>
        {
        }

        private sealed class Converter : IPlatformEntityConverter<Node>
        {
            public IPlatformEntity Convert(Node reflectionObj, IIdentifier parent)
            {
                if (reflectionObj.Bad)
                {
                    throw new InvalidOperationException("bad node " + reflectionObj.Id.Id);
                }
                return new NodeEntity(reflectionObj, parent);
            }
        }

        /// <summary>
        /// Each context gets a new Guid; the dump file name is built from it.
        /// </summary>
        private sealed class TreeContext : IReflectionJobContext
        {
            public Guid ID { get; } = Guid.NewGuid();
            public DateTime TimeStamp { get; } = DateTime.Now;
            public string DisplayName => "tree";
            /// <summary>
            /// No jobs logger is supplied.
            /// </summary>
            public IReflectionJobsLogger Jobs => null;
            public IPlatformReflection PrevReflection { get; set; }
            public IPlatformReflection Reflection { get; set; }
            public object Result { get; set; }
        }

        /// <summary>
        /// Builds the tree from the enumerator, then applies the given changes.
        /// </summary>
        private sealed class TreeJob : IReflectionJob
        {
            private readonly Enumerator m_nodes;
            private readonly Action<IPlatformReflection> m_change;

            public TreeJob(Enumerator nodes, Action<IPlatformReflection> change)
            {
                m_nodes = nodes;
                m_change = change;
            }

            public TreeContext Context { get; } = new TreeContext();
            public long Id => 1;
            public string Name => "tree";
            public IReflectionJobInfo Info => null;
            public IReflectionJobContext GetContext() => Context;
            public string GetDescription() => "build and change the tree";

            /// <summary>
            /// The build runs first and m_change second, and only then is the reflection stored.
            /// The stored tree therefore already holds the changes, while Result stays the build's
            /// own result.
            /// </summary>
            public void Execute()
            {
                var result = new PlatformReflectionBuilder<Node>(m_nodes, new Converter()).Build(out var reflection);
                m_change(reflection);
                Context.Reflection = reflection;
                Context.Result = result;
            }
        }

        private sealed class TreeProvider : PlatformReflectionProvider
        {
            private readonly TreeJob m_job;

            public TreeProvider(Enumerator nodes, Action<IPlatformReflection> change)
            {
                m_job = new TreeJob(nodes, change);
            }

            public TreeContext Context => m_job.Context;

            public override IReflectionResult CollectReflection(out IPlatformReflection reflection, out IIdentifier root)
            {
                Collect(m_job);
                reflection = m_job.Context.Reflection;
                // Single requires exactly one parentless entity and throws when there is none or
                // more than one.
                root = reflection.Entities.Single(e => e.ParentID == null).ID;
                return (IReflectionResult)m_job.Context.Result;
            }

            /// <summary>
            /// The tree tests never collect single VMs or folders.
            /// </summary>
            public override IPlatformEntity CollectVMEntity(IIdentifier id, IIdentifier owningDatacenter = null) => throw new NotSupportedException();

            public override IPlatformReflection CollectVMFolder(FolderIdentifier id, IIdentifier owningDatacenter = null) => throw new NotSupportedException();
        }

        private sealed class VmCache : AbstractPlatformHypervisorReflectionCache
        {
            public Dictionary<SiteIdentifier, Dictionary<VMIdentifier, VirtualMachineReflection>> Vms { get; } = new Dictionary<SiteIdentifier, Dictionary<VMIdentifier, VirtualMachineReflection>>();
            public Dictionary<SiteIdentifier, Dictionary<VMIdentifier, VMHostInfo>> Hosts { get; } = new Dictionary<SiteIdentifier, Dictionary<VMIdentifier, VMHostInfo>>();

            /// <summary>
            /// An unknown site yields an empty host map, so its VMs simply get no host.
            /// </summary>
            protected override IDictionary<VMIdentifier, VMHostInfo> GetHostInfo(SiteIdentifier siteIdentifier) =>
                Hosts.TryGetValue(siteIdentifier, out var hosts) ? hosts : new Dictionary<VMIdentifier, VMHostInfo>();

            /// <summary>
            /// Unlike hosts, an unknown site yields null, which makes GetAllVirtualMachines return
            /// null.
            /// </summary>
            protected override IDictionary<VMIdentifier, VirtualMachineReflection> GetAllVMsInfo(SiteIdentifier siteIdentifier) =>
                Vms.TryGetValue(siteIdentifier, out var vms) ? vms : null;

            /// <summary>
            /// Every site is reported as vCenter.
            /// </summary>
            protected override HypervisorType GetSiteHypervisorType(SiteIdentifier siteIdentifier) => HypervisorType.vCenter;

            /// <summary>
            /// The controller and unit numbers are copied as they are, whatever the hypervisor
            /// type.
            /// </summary>
            protected override DiskAttachmentInfo DiskLocationParamsToDiskAttachmentInfo(HypervisorType hypervisorType,
                VirtualMachineReflection vmReflection, DiskLocationParams diskLocationParams) =>
                new DiskAttachmentInfo { ControllerNumber = diskLocationParams.Controller, UnitNumber = diskLocationParams.UnitNumber };
        }
    }

    /// <summary>
    /// The rescan loop of BaseVirtualizationManagerReflectionCache, run by a subclass as the
    /// platform modules do. It reads the scan tweaks, so it shares the Tweaks collection.
    /// </summary>
    [Collection("Tweaks")]
    public class ReflectionRescanLoopTests
    {
        [Fact]
        public void LoopRetriesAFailedScanSignalsTheFirstReflectionRescansOnRequestAndStopsOnDispose()
        {
            // The counter is shared with the loop thread, so it is read with Volatile and bumped
            // with Interlocked.
            int scans = 0;
            var cache = new RescanCache(() =>
            {
                if (Interlocked.Increment(ref scans) == 1)
                {
                    // The first scan fails. Because the loop's action throws before
                    // m_readyEventLocal.Set, no ready signal is given.
                    throw new CommunicationException("site unreachable");
                }
            });
            using (cache)
            {
                cache.Start();
                WaitUntil(() => Volatile.Read(ref scans) == 1);
                // After the failed scan the first reflection is still not ready.
                Assert.False(cache.WaitForFirstReflection(false));

                // The request cuts the error delay short.
                cache.SetReflectionIsReady();
                WaitUntil(() => cache.WaitForFirstReflection(false));
                // Exactly one retry has happened, and it succeeded.
                Assert.Equal(2, Volatile.Read(ref scans));

                // The request cuts the interval (a minute here) short.
                cache.SetReflectionIsReady();
                // A count of three with the thread back in WaitSleepJoin shows the loop finished
                // the third scan and is waiting again.
                WaitUntil(() => Volatile.Read(ref scans) == 3 && (cache.Thread.ThreadState & ThreadState.WaitSleepJoin) != 0);
            }

            // Dispose stopped the loop thread.
            Assert.False(cache.Thread.IsAlive);
            // Requests made after dispose start no scan, so the count stays at three.
            cache.SetReflectionIsReady();
            Thread.Sleep(200);
            Assert.Equal(3, Volatile.Read(ref scans));
        }

        /// <summary>
        /// Expected sleep is the whole seconds of scan time times the multiplier, then clamped. 2.7
        /// gives 2×10=20; 0.5 gives 0, raised to 5; 50 gives 500, capped at 100. With minimum 200
        /// above maximum 100 the result is 200, so the minimum takes precedence.
        /// </summary>
        [Theory]
        [InlineData(2.7, 10, 5, 100, 20)]
        [InlineData(0.5, 10, 5, 100, 5)]
        [InlineData(50.0, 10, 5, 100, 100)]
        [InlineData(50.0, 10, 200, 100, 200)]
        public void SleepGrowsWithTheTruncatedScanTimeWithinTheBounds(double elapsed, int multiplier, int minimum, int maximum, int expected)
        {
            using (var cache = new RescanCache(() => { }, multiplier, minimum, maximum))
            {
                Assert.Equal(expected, cache.SleepTimeInSeconds(elapsed));
            }
        }

        private static void WaitUntil(Func<bool> condition)
        {
            // Each wait fails the test with "timed out" after 20 seconds, polling every 20 ms.
            var deadline = DateTime.UtcNow.AddSeconds(20);
            while (!condition())
            {
                Assert.True(DateTime.UtcNow < deadline, "timed out");
                Thread.Sleep(20);
            }
        }

        private sealed class RescanCache : BaseVirtualizationManagerReflectionCache
        {
            private readonly Action m_scan;
            private readonly int m_multiplier;
            private readonly int m_minimum;
            private readonly int m_maximum;

            /// <summary>
            /// The defaults set both bounds to 60 seconds, so the rescan interval is one minute.
            /// </summary>
            public RescanCache(Action scan, int multiplier = 1, int minimum = 60, int maximum = 60) : base(null, null)
            {
                m_scan = scan;
                m_multiplier = multiplier;
                m_minimum = minimum;
                m_maximum = maximum;
            }

            /// <summary>
            /// Exposes the base thread field so the test can check whether the thread is waiting or
            /// alive.
            /// </summary>
            public Thread Thread => m_localReflectionUpdateThread;

            public void Start()
            {
                // The loop is given the local work event, which SetReflectionIsReady wakes, along
                // with the "local" name. Readiness is set only after a scan returns without
                // throwing.
                m_localReflectionUpdateThread = new Thread(() => UpdateLoopDelegate(() =>
                {
                    m_scan();
                    m_readyEventLocal.Set();
                }, m_workLocalEvent, "local"));
                m_localReflectionUpdateThread.Start();
            }

            /// <summary>
            /// Feeds elapsed seconds straight into the base calculation, using the three bounds
            /// overridden below.
            /// </summary>
            public int SleepTimeInSeconds(double elapsed) => CalculateSleepTimeInSeconds(elapsed);

            protected override int GetReflectionIntervalMultiplier() => m_multiplier;
            protected override int GetMinimalReflectionScanIntervalInSeconds() => m_minimum;
            protected override int GetMaximalReflectionScanIntervalInSeconds() => m_maximum;
        }
    }
}
