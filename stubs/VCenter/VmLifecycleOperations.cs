// Stand-in for a vCenter server: the life of VMs (CreateVM_Task, CreateChildVM_Task, RegisterVM_Task, UnregisterVM,
// CloneVM_Task, Rename_Task, Destroy_Task, ReconfigVM_Task, UpgradeVM_Task, RelocateVM_Task, MigrateVM_Task,
// CustomizeVM_Task, PromoteDisks_Task), their power (PowerOnVM_Task, PowerOffVM_Task, SuspendVM_Task, ResetVM_Task, ShutdownGuest),
// snapshots (CreateSnapshot_Task, RevertToCurrentSnapshot_Task, RemoveSnapshot_Task, RemoveAllSnapshots_Task) and the
// areas of a disk in use (QueryChangedDiskAreas, the VMs' capability), disabled methods (DisableMethods,
// EnableMethods), vApps and resource pools (CreateVApp, CreateResourcePool, UpdateConfig, UpdateVAppConfig,
// PowerOnVApp_Task, PowerOffVApp_Task, MoveIntoResourcePool), folders (CreateFolder, MoveIntoFolder_Task), storage DRS
// (ConfigureStorageDrsForPod_Task) and the compute resources' settings (ReconfigureComputeResource_Task,
// configurationEx) and environment browser (QueryConfigTarget).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace VCenterStandIn
{
    /// <summary>
    /// Each *_Task runs at once: the stand-in makes a task on the entity, changes the inventory tree (the elements
    /// of Inventory.xml, see <see cref="InventoryOperations"/>) and ends the task with its result, or with the fault
    /// the change met (InvalidPowerState, DuplicateName, FileNotFound, GenericVmConfigFault, InvalidState).
    /// </summary>
    internal static class VmLifecycleOperations
    {
        private const string c_latestHardwareVersion = "vmx-19";
        private const int c_sectorSize = 512;

        private class Snapshot
        {
            public ManagedObject Mo;
            public string Name;
            public string Description;
            public int Id;
            public Snapshot Parent;
            public DateTime CreateTime;
            public string PowerState;
            public bool Memory;
            public bool Quiesced;
            public XElement Config;
        }

        private class SnapshotList
        {
            public List<Snapshot> All = new List<Snapshot>();
            public Snapshot Current;
        }

        private static readonly Dictionary<string, SnapshotList> s_snapshots = new Dictionary<string, SnapshotList>();

        /// <summary>
        /// VMs taken out of the inventory (UnregisterVM), by the path of their vmx file, for RegisterVM_Task.
        /// </summary>
        private static readonly Dictionary<string, XElement> s_unregistered = new Dictionary<string, XElement>();

        private static readonly Dictionary<string, List<string>> s_disabled = new Dictionary<string, List<string>>();

        private static int s_next = 100;

        public static void Register(SoapEndpoint soap, VCenterState state)
        {
            XElement inventory = InventoryOperations.Inventory;
            foreach (XElement computeResource in inventory.Descendants().Where(e => e.Name == Vim.Ns + "ClusterComputeResource" || e.Name == Vim.Ns + "ComputeResource"))
            {
                ManagedObject mo = state.Get(null, (string)computeResource.Attribute("id"));
                ManagedObject browser = state.Add(new ManagedObject("EnvironmentBrowser", "envbrowser-" + mo.Value));
                mo.Properties["environmentBrowser"] = session => TypedMoRef(browser);
                XElement configuration = computeResource.Element(Vim.Ns + "configurationEx");
                if (configuration == null)
                {
                    computeResource.Add(configuration = computeResource.Name.LocalName == "ClusterComputeResource"
                        ? Vim.Data("configurationEx", "ClusterConfigInfoEx", new XElement(Vim.Ns + "dasConfig", Vim.Field("enabled", false)), new XElement(Vim.Ns + "drsConfig", Vim.Field("enabled", false)))
                        : Vim.Data("configurationEx", "ComputeResourceConfigInfo"));
                }
                mo.Properties["configurationEx"] = session => configuration;
            }
            foreach (XElement vm in inventory.Descendants(Vim.Ns + "VirtualMachine"))
            {
                Watch(state, state.Get("VirtualMachine", (string)vm.Attribute("id")));
            }
            foreach (XElement vApp in inventory.Descendants(Vim.Ns + "VirtualApp"))
            {
                WatchDisabledMethods(state.Get("VirtualApp", (string)vApp.Attribute("id")));
            }

            Add(soap, "QueryConfigTarget", call => new[] { ConfigTarget(state, call) });

            Add(soap, "CreateVM_Task", call => RunTask(state, call.This, "Folder.createVm", () =>
                Result(NewVm(state, Element(call.This), call.Arg("config"), Ref(call, "pool"), Ref(call, "host")))));
            Add(soap, "CreateChildVM_Task", call => RunTask(state, call.This, "VirtualApp.createChildVm", () =>
                Result(NewVm(state, Element(call.This), call.Arg("config"), call.This.Value, Ref(call, "host")))));
            Add(soap, "RegisterVM_Task", call => RunTask(state, call.This, "Folder.registerVm", () => Result(RegisterVm(state, call))));
            Add(soap, "UnregisterVM", call =>
            {
                XElement vm = Element(call.This);
                RequirePowerState(vm, "poweredOff", "suspended");
                s_unregistered[Vim.ChildText(Vim.Child(Vim.Child(vm, "config"), "files"), "vmPathName") ?? vm.Attribute("name").Value] = vm;
                RemoveEntity(state, vm);
                return null;
            });
            Add(soap, "CloneVM_Task", call => RunTask(state, call.This, "VirtualMachine.clone", () => Result(Clone(state, call))));
            Add(soap, "Rename_Task", call => RunTask(state, call.This, call.This.Type + ".rename", () =>
            {
                XElement element = Element(call.This);
                string name = call.ArgText("newName");
                CheckNameIsFree(element.Parent, name, element);
                element.SetAttributeValue("name", name);
                SetChild(Vim.Child(element, "config"), "name", name);
                return null;
            }));
            Add(soap, "Destroy_Task", call => RunTask(state, call.This, call.This.Type + ".destroy", () =>
            {
                Destroy(state, Element(call.This));
                return null;
            }));
            Add(soap, "ReconfigVM_Task", call => RunTask(state, call.This, "VirtualMachine.reconfigure", () =>
            {
                Reconfigure(Element(call.This), call.Arg("spec"));
                return null;
            }));
            Add(soap, "UpgradeVM_Task", call => RunTask(state, call.This, "VirtualMachine.upgradeVirtualHardware", () =>
            {
                XElement vm = Element(call.This);
                RequirePowerState(vm, "poweredOff");
                // Without a version, this stub always upgrades to a fixed hardware version;
                // vCenter picks the latest version the VM's host supports.
                SetChild(Vim.Child(vm, "config"), "version", call.ArgText("version") ?? c_latestHardwareVersion);
                return null;
            }));
            Add(soap, "RelocateVM_Task", call => RunTask(state, call.This, "VirtualMachine.relocate", () =>
            {
                XElement spec = call.Arg("spec");
                Move(state, Element(call.This), Vim.ReadMoRef(Vim.Child(spec, "pool"))?[1], Vim.ReadMoRef(Vim.Child(spec, "host"))?[1],
                    Vim.ReadMoRef(Vim.Child(spec, "datastore"))?[1], Vim.ReadMoRef(Vim.Child(spec, "folder"))?[1]);
                return null;
            }));
            Add(soap, "MigrateVM_Task", call => RunTask(state, call.This, "VirtualMachine.migrate", () =>
            {
                XElement vm = Element(call.This);
                if (call.ArgText("state") != null)
                {
                    RequirePowerState(vm, call.ArgText("state"));
                }
                Move(state, vm, Ref(call, "pool"), Ref(call, "host"), null, null);
                return null;
            }));
            Add(soap, "PromoteDisks_Task", call => RunTask(state, call.This, "VirtualMachine.promoteDisks", () =>
            {
                XElement vm = Element(call.This);
                List<string> keys = call.Args("disks").Select(d => Vim.ChildText(d, "key")).ToList();
                foreach (XElement disk in Vim.Child(Vim.Child(vm, "config"), "hardware").Elements(Vim.Ns + "device")
                    .Where(d => (string)d.Attribute(Vim.XsiType) == "VirtualDisk" && (keys.Count == 0 || keys.Contains(Vim.ChildText(d, "key")))))
                {
                    Vim.Child(disk, "backing")?.Elements(Vim.Ns + "parent").Remove();
                }
                return null;
            }));
            Add(soap, "CustomizeVM_Task", call => RunTask(state, call.This, "VirtualMachine.customize", () =>
            {
                XElement vm = Element(call.This);
                RequirePowerState(vm, "poweredOff");
                XElement spec = call.Arg("spec");
                XElement identity = Vim.Child(spec, "identity");
                string hostName = Vim.ChildText(Vim.Child(identity, "hostName"), "name") ?? Vim.ChildText(Vim.Child(Vim.Child(identity, "userData"), "computerName"), "name");
                var nics = Vim.Children(spec, "nicSettingMap").Select(n => Vim.Child(n, "adapter")).Select(a => Vim.Data("net", "GuestNicInfo",
                    Vim.Field("connected", true), Vim.Field("ipAddress", Vim.ChildText(Vim.Child(a, "ip"), "ipAddress")))).ToList();
                // The customization is written straight into the guest info here; in vCenter a
                // customization takes effect inside the guest, when it next powers on.
                vm.Elements(Vim.Ns + "guest").Remove();
                vm.Add(Vim.Data("guest", "GuestInfo", Vim.Field("hostName", hostName), Vim.Field("ipAddress", nics.Select(n => Vim.ChildText(n, "ipAddress")).FirstOrDefault()), nics));
                Refresh(state, vm);
                return null;
            }));

            Add(soap, "PowerOnVM_Task", call => RunTask(state, call.This, "VirtualMachine.powerOn", () =>
            {
                XElement vm = Element(call.This);
                RequirePowerState(vm, "poweredOff", "suspended");
                string host = Ref(call, "host");
                if (host != null)
                {
                    Move(state, vm, null, host, null, null);
                }
                SetPowerState(vm, "poweredOn");
                return null;
            }));
            Add(soap, "PowerOffVM_Task", call => PowerTask(state, call, "VirtualMachine.powerOff", "poweredOff", "poweredOn", "suspended"));
            Add(soap, "SuspendVM_Task", call => PowerTask(state, call, "VirtualMachine.suspend", "suspended", "poweredOn"));
            Add(soap, "ResetVM_Task", call => PowerTask(state, call, "VirtualMachine.reset", "poweredOn", "poweredOn"));
            Add(soap, "ShutdownGuest", call =>
            {
                // This stub checks only the power state and then powers the VM off at once,
                // without VMware Tools; in vCenter the call only asks the guest to shut down and
                // returns before the VM is off.
                XElement vm = Element(call.This);
                RequirePowerState(vm, "poweredOn");
                SetPowerState(vm, "poweredOff");
                return null;
            });

            Add(soap, "CreateSnapshot_Task", call => RunTask(state, call.This, "VirtualMachine.createSnapshot", () =>
            {
                XElement vm = Element(call.This);
                SnapshotList list = SnapshotsOf(call.This);
                int id = ++s_next;
                var snapshot = new Snapshot
                {
                    Mo = state.Add(new ManagedObject("VirtualMachineSnapshot", "snapshot-" + id, "ExtensibleManagedObject")),
                    Name = call.ArgText("name"),
                    Description = call.ArgText("description"),
                    Id = id,
                    Parent = list.Current,
                    CreateTime = DateTime.UtcNow,
                    PowerState = PowerState(vm),
                    Memory = call.ArgText("memory") == "true" && PowerState(vm) == "poweredOn",
                    Quiesced = call.ArgText("quiesce") == "true",
                    Config = new XElement(Vim.Child(vm, "config"))
                };
                snapshot.Mo.Properties["config"] = session => Vim.Rename(snapshot.Config, "val");
                snapshot.Mo.Properties["vm"] = session => TypedMoRef(call.This);
                list.All.Add(snapshot);
                list.Current = snapshot;
                return Result(snapshot.Mo);
            }));
            Add(soap, "RevertToCurrentSnapshot_Task", call => RunTask(state, call.This, "VirtualMachine.revertToCurrentSnapshot", () =>
            {
                XElement vm = Element(call.This);
                Snapshot current = SnapshotsOf(call.This).Current;
                if (current == null)
                {
                    throw new VimFaultException("InvalidState", "The virtual machine has no current snapshot.");
                }
                vm.Element(Vim.Ns + "config").ReplaceWith(new XElement(current.Config));
                Refresh(state, vm);
                bool suppressPowerOn = call.ArgText("suppressPowerOn") == "true";
                SetPowerState(vm, current.Memory ? (suppressPowerOn ? "suspended" : "poweredOn") : "poweredOff");
                return null;
            }));
            Add(soap, "RemoveSnapshot_Task", call =>
            {
                KeyValuePair<string, SnapshotList> owner = s_snapshots.First(p => p.Value.All.Any(s => s.Mo == call.This));
                return RunTask(state, state.Get("VirtualMachine", owner.Key), "VirtualMachineSnapshot.remove", () =>
                {
                    Snapshot snapshot = owner.Value.All.First(s => s.Mo == call.This);
                    // The consolidate argument is ignored by this stub.
                    IEnumerable<Snapshot> removed = call.ArgText("removeChildren") == "true" ? SubTree(owner.Value, snapshot) : new[] { snapshot };
                    foreach (Snapshot gone in removed.ToList())
                    {
                        owner.Value.All.Where(s => s.Parent == gone).ToList().ForEach(s => s.Parent = gone.Parent);
                        owner.Value.Current = owner.Value.Current == gone ? gone.Parent : owner.Value.Current;
                        owner.Value.All.Remove(gone);
                        state.Remove(gone.Mo);
                    }
                    return null;
                });
            });
            Add(soap, "RemoveAllSnapshots_Task", call => RunTask(state, call.This, "VirtualMachine.removeAllSnapshots", () =>
            {
                SnapshotList list = SnapshotsOf(call.This);
                list.All.ForEach(s => state.Remove(s.Mo));
                list.All.Clear();
                list.Current = null;
                return null;
            }));

            Add(soap, "QueryChangedDiskAreas", call => new[] { ChangedDiskAreas(call) });

            Add(soap, "DisableMethods", call =>
            {
                // The reason and sourceId arguments are ignored here, so each entity keeps one
                // list of disabled methods no matter which source disabled them.
                foreach (XElement entity in call.Args("entity"))
                {
                    List<string> methods = DisabledBy(Vim.ReadMoRef(entity)[1]);
                    methods.AddRange(call.Args("method").Select(m => Vim.ChildText(m, "method")).Where(m => !methods.Contains(m)));
                }
                return null;
            });
            Add(soap, "EnableMethods", call =>
            {
                foreach (XElement entity in call.Args("entity"))
                {
                    List<string> enabled = call.Args("method").Select(m => m.Value).ToList();
                    DisabledBy(Vim.ReadMoRef(entity)[1]).RemoveAll(enabled.Contains);
                }
                return null;
            });

            Add(soap, "CreateResourcePool", call =>
            {
                XElement parent = Element(call.This);
                CheckNameIsFree(parent, call.ArgText("name"), null);
                var pool = new XElement(Vim.Ns + "ResourcePool", new XAttribute("id", "resgroup-" + ++s_next), new XAttribute("name", call.ArgText("name")),
                    ResourceConfig(call.Arg("spec"), "ResourcePool", "resgroup-" + s_next));
                parent.Add(pool);
                return new[] { Vim.MoRef("returnval", AddEntity(state, pool, "ResourcePool", "ManagedEntity")) };
            });
            Add(soap, "CreateVApp", call =>
            {
                XElement parent = Element(call.This);
                string[] folder = Vim.ReadMoRef(call.Arg("vmFolder"));
                string name = call.ArgText("name");
                CheckNameIsFree(parent, name, null);
                string id = "resgroup-v" + ++s_next;
                XElement configSpec = call.Arg("configSpec");
                var vApp = new XElement(Vim.Ns + "VirtualApp", new XAttribute("id", id), new XAttribute("name", name),
                    ResourceConfig(call.Arg("resSpec"), "VirtualApp", id),
                    Vim.Data("vAppConfig", "VAppConfigInfo", Vim.Field("installBootRequired", false), Vim.Field("installBootStopDelay", 0), Vim.Field("annotation", Vim.ChildText(configSpec, "annotation") ?? "")));
                if (parent.Name == Vim.Ns + "VirtualApp")
                {
                    parent.Add(vApp);
                }
                else
                {
                    vApp.SetAttributeValue("pool", call.This.Value);
                    XElement folderElement = folder == null ? parent.AncestorsAndSelf(Vim.Ns + "Datacenter").Single().Elements(Vim.Ns + "Folder").First(f => (string)f.Attribute("of") == "vmFolder") : Element(state, folder[1]);
                    CheckNameIsFree(folderElement, name, null);
                    folderElement.Add(vApp);
                }
                XElement inventoryParent = vApp.Parent;
                ManagedObject mo = AddEntity(state, vApp, "VirtualApp", "ResourcePool", "ManagedEntity");
                Refresh(state, inventoryParent);
                return new[] { Vim.MoRef("returnval", mo) };
            });
            Add(soap, "UpdateConfig", call =>
            {
                XElement element = Element(call.This);
                if (call.ArgText("name") != null)
                {
                    CheckNameIsFree(element.Parent, call.ArgText("name"), element);
                    element.SetAttributeValue("name", call.ArgText("name"));
                }
                if (call.Arg("config") != null)
                {
                    element.Elements(Vim.Ns + "config").Remove();
                    element.AddFirst(ResourceConfig(call.Arg("config"), call.This.Type, call.This.Value));
                    Refresh(state, element);
                }
                return null;
            });
            Add(soap, "UpdateVAppConfig", call =>
            {
                XElement vApp = Element(call.This);
                XElement config = vApp.Element(Vim.Ns + "vAppConfig");
                XElement spec = call.Arg("spec");
                if (Vim.ChildText(spec, "annotation") != null)
                {
                    SetChild(config, "annotation", Vim.ChildText(spec, "annotation"));
                }
                return null;
            });
            Add(soap, "PowerOnVApp_Task", call => RunTask(state, call.This, "VirtualApp.powerOn", () =>
            {
                // All of the vApp's VMs are powered on at once; the start order and start delays
                // of the vApp's entity settings are ignored.
                foreach (XElement vm in Element(call.This).Descendants(Vim.Ns + "VirtualMachine").Where(v => PowerState(v) != "poweredOn"))
                {
                    SetPowerState(vm, "poweredOn");
                }
                return null;
            }));
            Add(soap, "PowerOffVApp_Task", call => RunTask(state, call.This, "VirtualApp.powerOff", () =>
            {
                foreach (XElement vm in Element(call.This).Descendants(Vim.Ns + "VirtualMachine").Where(v => PowerState(v) != "poweredOff"))
                {
                    SetPowerState(vm, "poweredOff");
                }
                return null;
            }));
            Add(soap, "MoveIntoResourcePool", call =>
            {
                foreach (XElement moved in call.Args("list").Select(l => Element(state, Vim.ReadMoRef(l)[1])))
                {
                    if (moved.Name == Vim.Ns + "ResourcePool")
                    {
                        Element(call.This).Add(new XElement(moved));
                        moved.Remove();
                        Refresh(state, Element(call.This));
                    }
                    else if (moved.Parent.Name == Vim.Ns + "VirtualApp" && call.This.Type != "VirtualApp")
                    {
                        throw VimFaultException.InvalidArgument("list");
                    }
                    else if (call.This.Type == "VirtualApp")
                    {
                        XElement copy = new XElement(moved);
                        copy.SetAttributeValue("pool", null);
                        Element(call.This).Add(copy);
                        moved.Remove();
                        Refresh(state, copy);
                    }
                    else
                    {
                        moved.SetAttributeValue("pool", call.This.Value);
                        Refresh(state, moved);
                    }
                }
                return null;
            });

            Add(soap, "CreateFolder", call =>
            {
                XElement parent = FolderElement(state, call.This);
                string name = call.ArgText("name");
                CheckNameIsFree(parent, name, null);
                XElement childType = PropertyCollectorOperations.Read(call.This, "childType", null);
                var folder = new XElement(Vim.Ns + "Folder", new XAttribute("id", "group-" + ++s_next), new XAttribute("name", name),
                    childType == null ? null : Vim.Rename(childType, "childType"));
                parent.Add(folder);
                return new[] { Vim.MoRef("returnval", AddEntity(state, folder, "Folder", "ManagedEntity")) };
            });
            Add(soap, "MoveIntoFolder_Task", call => RunTask(state, call.This, "Folder.moveInto", () =>
            {
                XElement folder = FolderElement(state, call.This);
                List<string> childTypes = Vim.Children(PropertyCollectorOperations.Read(call.This, "childType", null), "string").Select(t => t.Value).ToList();
                foreach (XElement moved in call.Args("list").Select(l => Element(state, Vim.ReadMoRef(l)[1])).ToList())
                {
                    ManagedObject mo = state.Get(null, (string)moved.Attribute("id"));
                    if (!mo.Types.Any(childTypes.Contains) || moved.DescendantsAndSelf().Contains(folder)
                        || moved.Ancestors(Vim.Ns + "Datacenter").FirstOrDefault() != folder.AncestorsAndSelf(Vim.Ns + "Datacenter").FirstOrDefault())
                    {
                        throw new VimFaultException("NotSupported", "The folder " + call.This.Value + " cannot hold the " + mo.Type + " " + mo.Value + ".");
                    }
                    CheckNameIsFree(folder, (string)moved.Attribute("name"), moved);
                    moved.Remove();
                    folder.Add(moved);
                    Refresh(state, moved);
                }
                return null;
            }));

            Add(soap, "ReconfigureComputeResource_Task", call => RunTask(state, call.This, "ComputeResource.reconfigureEx", () =>
            {
                XElement configuration = Element(call.This).Element(Vim.Ns + "configurationEx");
                if (call.ArgText("modify") != "true")
                {
                    configuration.RemoveNodes();
                }
                Merge(configuration, call.Arg("spec"));
                return null;
            }));

            Add(soap, "ConfigureStorageDrsForPod_Task", call => RunTask(state, call.This, "StorageResourceManager.configureStorageDrsForPod", () =>
            {
                XElement pod = Element(state, Vim.ReadMoRef(call.Arg("pod"))[1]);
                XElement vmConfigs = Vim.Child(Vim.Child(pod, "podStorageDrsEntry"), "storageDrsConfig");
                if (vmConfigs == null)
                {
                    pod.Add(Vim.Data("podStorageDrsEntry", "PodStorageDrsEntry", vmConfigs = new XElement(Vim.Ns + "storageDrsConfig",
                        new XElement(Vim.Ns + "podConfig", Vim.Field("enabled", true), Vim.Field("ioLoadBalanceEnabled", false), Vim.Field("defaultVmBehavior", "automated")))));
                    Refresh(state, pod);
                }
                foreach (XElement change in Vim.Children(call.Arg("spec"), "vmConfigSpec"))
                {
                    XElement info = Vim.Child(change, "info");
                    string vm = Vim.ChildText(info, "vm");
                    vmConfigs.Elements(Vim.Ns + "vmConfig").Where(c => Vim.ChildText(c, "vm") == vm).Remove();
                    if (Vim.ChildText(change, "operation") != "remove")
                    {
                        vmConfigs.Add(Vim.Rename(info, "vmConfig"));
                    }
                }
                return null;
            }));
        }

        /// <summary>
        /// Adds an operation that a DisableMethods on the object of the call refuses (MethodDisabled) until an
        /// EnableMethods.
        /// </summary>
        private static void Add(SoapEndpoint soap, string operation, Func<SoapCall, IEnumerable<XElement>> handler)
        {
            soap.Add(operation, call =>
            {
                if (call.This != null && DisabledBy(call.This.Value).Contains(operation))
                {
                    // The fault's source is always the same fixed text in this stub, whereas
                    // vCenter reports the source that disabled the method.
                    throw new VimFaultException("MethodDisabled", "The method " + operation + " is disabled on " + call.This.Value + ".", Vim.Field("source", "Ixdavan Source"));
                }
                return handler(call);
            });
        }

        /// <summary>
        /// Makes a task on the entity, runs the change and ends the task: success with the change's result, or error
        /// with the fault it threw.
        /// </summary>
        public static IEnumerable<XElement> RunTask(VCenterState state, ManagedObject entity, string descriptionId, Func<XElement> change)
        {
            // Tasks in this stub run to their end before the call returns, so the task is already
            // in success or error when the client first sees it; vCenter returns the task while it
            // is still queued or running, and the client has to poll it or wait on it.
            TaskState task = TaskOperations.Create(state, entity, descriptionId, false);
            TaskOperations.SetState(state, task, "running", null, null);
            try
            {
                XElement result = change();
                TaskOperations.SetState(state, task, "success", result, null);
            }
            catch (VimFaultException fault)
            {
                Console.WriteLine("  -> task fault {0}: {1}", fault.FaultType, fault.Message);
                TaskOperations.SetState(state, task, "error", null,
                    Vim.Data("fault", "LocalizedMethodFault", Vim.Data("fault", fault.FaultType, fault.Fields), Vim.Field("localizedMessage", fault.Message)));
            }
            return new[] { Vim.MoRef("returnval", task.Mo) };
        }

        /// <summary>
        /// A task result that is a reference.
        /// </summary>
        public static XElement Result(ManagedObject mo)
        {
            return TypedMoRef(mo);
        }

        /// <summary>
        /// The inventory element of an entity.
        /// </summary>
        public static XElement Element(ManagedObject mo)
        {
            return InventoryOperations.Inventory.Descendants().First(e => (string)e.Attribute("id") == mo.Value);
        }

        public static XElement Element(VCenterState state, string id)
        {
            return Element(state.Get(null, id));
        }

        /// <summary>
        /// Adds an entity element (already in the tree) as a managed object with the properties its place gives it.
        /// </summary>
        public static ManagedObject AddEntity(VCenterState state, XElement element, string type, params string[] baseTypes)
        {
            ManagedObject mo = state.Add(new ManagedObject(type, (string)element.Attribute("id"), baseTypes));
            InventoryOperations.SetProperties(state, mo, element, null);
            if (type == "VirtualMachine")
            {
                Watch(state, mo);
            }
            else if (type == "VirtualApp")
            {
                WatchDisabledMethods(mo);
            }
            return mo;
        }

        /// <summary>
        /// A new VM from a VirtualMachineConfigSpec under the parent element (a folder or a vApp), in the pool and on
        /// the host given (else the first host of the pool's compute resource), its files on the datastore its
        /// vmPathName names ("[name]").
        /// </summary>
        public static ManagedObject NewVm(VCenterState state, XElement parent, XElement spec, string pool, string host)
        {
            string name = Vim.ChildText(spec, "name");
            CheckNameIsFree(parent, name, null);
            string vmPath = Vim.ChildText(Vim.Child(spec, "files"), "vmPathName") ?? "";
            string datastoreName = vmPath.StartsWith("[") ? vmPath.Substring(1, vmPath.IndexOf(']') - 1) : null;
            XElement datastore = InventoryOperations.Inventory.Descendants(Vim.Ns + "Datastore").FirstOrDefault(d => (string)d.Attribute("name") == datastoreName);
            if (datastore == null)
            {
                throw new VimFaultException("FileNotFound", "The datastore of '" + vmPath + "' was not found.", Vim.Field("file", vmPath));
            }
            string poolId = pool ?? (string)parent.Attribute("pool");
            host = host ?? FirstHostOfPool(state, poolId);

            string id = "vm-" + ++s_next;
            var hardware = new XElement(Vim.Ns + "hardware", Vim.Field("numCPU", Vim.ChildText(spec, "numCPUs") ?? "1"),
                Vim.Field("numCoresPerSocket", Vim.ChildText(spec, "numCoresPerSocket") ?? "1"), Vim.Field("memoryMB", Vim.ChildText(spec, "memoryMB") ?? "1024"));
            var config = Vim.Data("config", "VirtualMachineConfigInfo",
                Vim.Field("changeVersion", Vim.Text(DateTime.UtcNow)),
                Vim.Field("name", name),
                Vim.Field("version", Vim.ChildText(spec, "version") ?? c_latestHardwareVersion),
                Vim.Field("uuid", Vim.ChildText(spec, "uuid") ?? Guid.NewGuid().ToString()),
                Vim.Field("instanceUuid", Vim.ChildText(spec, "instanceUuid") ?? Guid.NewGuid().ToString()),
                Vim.Field("template", false),
                Vim.Field("guestId", Vim.ChildText(spec, "guestId") ?? "otherGuest"),
                Vim.Field("annotation", Vim.ChildText(spec, "annotation")),
                new XElement(Vim.Ns + "files", Vim.Field("vmPathName", "[" + datastoreName + "] " + name + "/" + name + ".vmx")),
                hardware);
            XElement vm = new XElement(Vim.Ns + "VirtualMachine", new XAttribute("id", id), new XAttribute("name", name),
                parent.Name == Vim.Ns + "VirtualApp" ? null : new XAttribute("pool", poolId),
                new XAttribute("host", host), new XAttribute("datastore", (string)datastore.Attribute("id")),
                config,
                Vim.Data("runtime", "VirtualMachineRuntimeInfo", Vim.MoRef("host", "HostSystem", host), Vim.Field("connectionState", "connected"), Vim.Field("powerState", "poweredOff")),
                Vim.Data("summary", "VirtualMachineSummary", Vim.MoRef("vm", "VirtualMachine", id),
                    new XElement(Vim.Ns + "runtime", Vim.MoRef("host", "HostSystem", host), Vim.Field("connectionState", "connected"), Vim.Field("powerState", "poweredOff"))));
            Reconfigure(vm, new XElement(spec.Name, spec.Elements().Where(e => e.Name.LocalName != "name" && e.Name.LocalName != "files")));
            parent.Add(vm);
            return AddEntity(state, vm, "VirtualMachine", "ManagedEntity");
        }

        private static ManagedObject RegisterVm(VCenterState state, SoapCall call)
        {
            string path = call.ArgText("path");
            XElement vm;
            // Only a VM unregistered earlier in this process can be registered again, found by the
            // exact path it was stored under; vCenter reads the vmx file from the datastore, so it
            // can register any VM whose files are there.
            if (!s_unregistered.TryGetValue(path, out vm))
            {
                throw new VimFaultException("FileNotFound", "File " + path + " was not found", Vim.Field("file", path));
            }
            XElement parent = Element(call.This);
            string name = call.ArgText("name") ?? (string)vm.Attribute("name");
            CheckNameIsFree(parent, name, null);
            s_unregistered.Remove(path);
            vm.SetAttributeValue("name", name);
            SetChild(Vim.Child(vm, "config"), "name", name);
            vm.SetAttributeValue("pool", Ref(call, "pool") ?? (string)vm.Attribute("pool"));
            parent.Add(vm);
            ManagedObject mo = AddEntity(state, vm, "VirtualMachine", "ManagedEntity");
            if (Ref(call, "host") != null)
            {
                Move(state, vm, null, Ref(call, "host"), null, null);
            }
            return mo;
        }

        private static ManagedObject Clone(VCenterState state, SoapCall call)
        {
            XElement source = Element(call.This);
            XElement folder = Element(state, Vim.ReadMoRef(call.Arg("folder"))[1]);
            string name = call.ArgText("name");
            CheckNameIsFree(folder, name, null);
            XElement spec = call.Arg("spec");
            string id = "vm-" + ++s_next;
            string oldName = (string)source.Attribute("name");

            XElement vm = new XElement(source);
            vm.SetAttributeValue("id", id);
            vm.SetAttributeValue("name", name);
            vm.SetAttributeValue("pool", (string)source.Attribute("pool") ?? (string)source.Parent.Attribute("id"));
            vm.Elements(Vim.Ns + "guest").Remove();
            XElement config = Vim.Child(vm, "config");
            SetChild(config, "name", name);
            SetChild(config, "uuid", Guid.NewGuid().ToString());
            SetChild(config, "instanceUuid", Guid.NewGuid().ToString());
            SetChild(config, "template", Vim.ChildText(spec, "template") == "true");
            foreach (XElement fileName in config.Descendants().Where(e => e.Name.LocalName == "vmPathName" || e.Name.LocalName == "fileName"))
            {
                fileName.Value = fileName.Value.Replace("] " + oldName + "/" + oldName, "] " + name + "/" + name).Replace("] " + oldName + "/", "] " + name + "/");
            }
            Vim.Child(Vim.Child(vm, "summary"), "vm")?.SetValue(id);
            SetPowerState(vm, "poweredOff");
            folder.Add(vm);
            ManagedObject mo = AddEntity(state, vm, "VirtualMachine", "ManagedEntity");
            if (Vim.Child(spec, "config") != null)
            {
                Reconfigure(vm, Vim.Child(spec, "config"));
            }
            XElement location = Vim.Child(spec, "location");
            Move(state, vm, Vim.ReadMoRef(Vim.Child(location, "pool"))?[1], Vim.ReadMoRef(Vim.Child(location, "host"))?[1], Vim.ReadMoRef(Vim.Child(location, "datastore"))?[1], null);
            if (Vim.ChildText(spec, "powerOn") == "true")
            {
                SetPowerState(vm, "poweredOn");
            }
            return mo;
        }

        /// <summary>
        /// Destroys a VM (powered off), a vApp (with its VMs, all powered off) or a resource pool (its VMs and pools
        /// go to its parent pool).
        /// </summary>
        private static void Destroy(VCenterState state, XElement element)
        {
            if (element.Name == Vim.Ns + "VirtualMachine")
            {
                RequirePowerState(element, "poweredOff", "suspended");
            }
            else if (element.Name == Vim.Ns + "VirtualApp")
            {
                element.Descendants(Vim.Ns + "VirtualMachine").ToList().ForEach(vm => RequirePowerState(vm, "poweredOff", "suspended"));
                InventoryOperations.Inventory.Descendants(Vim.Ns + "VirtualMachine").Where(vm => (string)vm.Attribute("pool") == (string)element.Attribute("id")).ToList()
                    .ForEach(vm => RequirePowerState(vm, "poweredOff", "suspended"));
                InventoryOperations.Inventory.Descendants(Vim.Ns + "VirtualMachine").Where(vm => (string)vm.Attribute("pool") == (string)element.Attribute("id")).ToList()
                    .ForEach(vm => RemoveEntity(state, vm));
            }
            else if (element.Name == Vim.Ns + "ResourcePool")
            {
                XElement parent = element.Parent;
                if (parent.Name != Vim.Ns + "ResourcePool")
                {
                    throw new VimFaultException("InvalidState", "The root resource pool of a compute resource cannot be destroyed.");
                }
                foreach (XElement vm in InventoryOperations.Inventory.Descendants().Where(e => (string)e.Attribute("pool") == (string)element.Attribute("id")).ToList())
                {
                    vm.SetAttributeValue("pool", (string)parent.Attribute("id"));
                    Refresh(state, vm);
                }
                foreach (XElement child in element.Elements(Vim.Ns + "ResourcePool").ToList())
                {
                    parent.Add(new XElement(child));
                    child.Remove();
                }
                RemoveEntity(state, element);
                Refresh(state, parent);
                return;
            }
            else
            {
                // vCenter can destroy any managed entity, such as a folder or a datacenter; this
                // stub refuses everything other than VMs, vApps and resource pools.
                throw new VimFaultException("NotSupported", "The stand-in destroys VMs, vApps and resource pools only.");
            }
            RemoveEntity(state, element);
        }

        /// <summary>
        /// Drops an element and every entity under it from the tree and the state.
        /// </summary>
        public static void RemoveEntity(VCenterState state, XElement element)
        {
            foreach (XElement gone in element.DescendantsAndSelf().Where(e => e.Attribute("id") != null && e.Name.Namespace == Vim.Ns).ToList())
            {
                SnapshotList list;
                if (s_snapshots.TryGetValue((string)gone.Attribute("id"), out list))
                {
                    list.All.ForEach(s => state.Remove(s.Mo));
                    s_snapshots.Remove((string)gone.Attribute("id"));
                }
                state.Remove(state.Get(null, (string)gone.Attribute("id")));
            }
            element.Remove();
        }

        /// <summary>
        /// Applies a VirtualMachineConfigSpec to a VM's config: name, version, guest, annotation, CPUs and memory
        /// (only while the VM is off unless hot add is on), tools settings, managedBy, extraConfig (an empty value
        /// removes a key),
        /// and the device changes: add (a new key for a key below one, the controller told of the device, a disk
        /// to be created named after the VM), edit and remove by key.
        /// </summary>
        public static void Reconfigure(XElement vm, XElement spec)
        {
            XElement config = Vim.Child(vm, "config");
            XElement hardware = Vim.Child(config, "hardware");
            if (hardware == null)
            {
                config.Add(hardware = new XElement(Vim.Ns + "hardware", Vim.Field("numCPU", 1), Vim.Field("memoryMB", 1024)));
            }
            bool poweredOn = PowerState(vm) == "poweredOn";
            if ((Vim.ChildText(spec, "numCPUs") != null && Vim.ChildText(spec, "numCPUs") != Vim.ChildText(hardware, "numCPU") && poweredOn && Vim.ChildText(config, "cpuHotAddEnabled") != "true")
                || (Vim.ChildText(spec, "memoryMB") != null && Vim.ChildText(spec, "memoryMB") != Vim.ChildText(hardware, "memoryMB") && poweredOn && Vim.ChildText(config, "memoryHotAddEnabled") != "true"))
            {
                throw InvalidPowerState(vm, "poweredOff");
            }

            // Only the fields applied below are taken from the spec, and every other field is
            // ignored; vCenter applies every field that the spec sets.
            var changes = new[] { "name", "version", "guestId", "annotation", "cpuHotAddEnabled", "memoryHotAddEnabled", "changeTrackingEnabled", "firmware" };
            foreach (string field in changes.Where(f => Vim.Child(spec, f) != null))
            {
                SetChild(config, field, Vim.ChildText(spec, field));
            }
            if (Vim.Child(spec, "name") != null)
            {
                vm.SetAttributeValue("name", Vim.ChildText(spec, "name"));
            }
            SetChild(hardware, "numCPU", Vim.ChildText(spec, "numCPUs"));
            SetChild(hardware, "numCoresPerSocket", Vim.ChildText(spec, "numCoresPerSocket"));
            SetChild(hardware, "memoryMB", Vim.ChildText(spec, "memoryMB"));
            foreach (string allocation in new[] { "cpuAllocation", "memoryAllocation" }.Where(a => Vim.Child(spec, a) != null))
            {
                config.Elements(Vim.Ns + allocation).Remove();
                config.Add(Vim.Rename(Vim.Child(spec, allocation), allocation));
            }
            XElement tools = Vim.Child(spec, "tools");
            if (tools != null)
            {
                XElement configTools = Vim.Child(config, "tools");
                if (configTools == null)
                {
                    config.Add(configTools = new XElement(Vim.Ns + "tools"));
                }
                foreach (XElement field in tools.Elements())
                {
                    SetChild(configTools, field.Name.LocalName, field.Value);
                }
            }
            XElement managedBy = Vim.Child(spec, "managedBy");
            if (managedBy != null)
            {
                config.Elements(Vim.Ns + "managedBy").Remove();
                if (!string.IsNullOrEmpty(Vim.ChildText(managedBy, "extensionKey")))
                {
                    config.Add(Vim.Rename(managedBy, "managedBy"));
                }
            }
            foreach (XElement option in Vim.Children(spec, "extraConfig"))
            {
                string key = Vim.ChildText(option, "key");
                config.Elements(Vim.Ns + "extraConfig").Where(o => Vim.ChildText(o, "key") == key).Remove();
                if (!string.IsNullOrEmpty(Vim.ChildText(option, "value")))
                {
                    config.Add(new XElement(Vim.Ns + "extraConfig", new XAttribute(Vim.XsiType, "OptionValue"), Vim.Field("key", key),
                        new XElement(Vim.Ns + "value", Vim.Child(option, "value").Attributes().Where(a => a.Name == Vim.XsiType), Vim.ChildText(option, "value"))));
                }
            }

            var newKeys = new Dictionary<string, string>();
            foreach (XElement change in Vim.Children(spec, "deviceChange"))
            {
                XElement device = Vim.Rename(Vim.Child(change, "device"), "device");
                string operation = Vim.ChildText(change, "operation");
                int key = int.Parse(Vim.ChildText(device, "key") ?? "0");
                XElement existing = hardware.Elements(Vim.Ns + "device").FirstOrDefault(d => Vim.ChildText(d, "key") == key.ToString());
                string controllerText = Vim.ChildText(device, "controllerKey");
                if (controllerText != null && newKeys.ContainsKey(controllerText))
                {
                    SetChild(device, "controllerKey", newKeys[controllerText]);
                }
                if (operation == "remove")
                {
                    if (existing == null)
                    {
                        throw new VimFaultException("GenericVmConfigFault", "The device " + key + " is not on the virtual machine.", Vim.Field("reason", "no device " + key));
                    }
                    existing.Remove();
                    hardware.Elements(Vim.Ns + "device").Elements(Vim.Ns + "device").Where(d => d.Value == key.ToString()).Remove();
                    continue;
                }
                if (operation == "edit")
                {
                    if (existing == null)
                    {
                        throw new VimFaultException("GenericVmConfigFault", "The device " + key + " is not on the virtual machine.", Vim.Field("reason", "no device " + key));
                    }
                    existing.ReplaceWith(device);
                    continue;
                }

                string type = ((string)device.Attribute(Vim.XsiType) ?? "VirtualDevice");
                type = type.Substring(type.IndexOf(':') + 1);
                bool isController = type.EndsWith("Controller", StringComparison.Ordinal);
                if (key < 1 || existing != null)
                {
                    int next = Math.Max(isController ? 1000 : 2000, hardware.Elements(Vim.Ns + "device").Select(d => int.Parse(Vim.ChildText(d, "key"))).Where(k => (k >= 2000) != isController).DefaultIfEmpty(isController ? 999 : 1999).Max() + 1);
                    newKeys[key.ToString()] = next.ToString();
                    key = next;
                    SetChild(device, "key", key);
                }
                XElement controller = hardware.Elements(Vim.Ns + "device").FirstOrDefault(d => Vim.ChildText(d, "key") == Vim.ChildText(device, "controllerKey"));
                if (controller != null && Vim.ChildText(device, "unitNumber") != null
                    && hardware.Elements(Vim.Ns + "device").Any(d => Vim.ChildText(d, "controllerKey") == Vim.ChildText(controller, "key") && Vim.ChildText(d, "unitNumber") == Vim.ChildText(device, "unitNumber")))
                {
                    throw new VimFaultException("GenericVmConfigFault", "The unit " + Vim.ChildText(device, "unitNumber") + " of controller " + Vim.ChildText(controller, "key") + " is taken.",
                        Vim.Field("reason", "unit number taken"));
                }
                if (controller != null)
                {
                    controller.Add(Vim.Field("device", key));
                }
                if (Vim.Child(device, "deviceInfo") == null)
                {
                    int count = hardware.Elements(Vim.Ns + "device").Count(d => (string)d.Attribute(Vim.XsiType) == (string)device.Attribute(Vim.XsiType));
                    string label = type == "VirtualDisk" ? "Hard disk " : isController ? "SCSI controller " : type.Contains("Ethernet") || type.StartsWith("VirtualVmxnet", StringComparison.Ordinal) ? "Network adapter " : type + " ";
                    device.AddFirst(Vim.Data("deviceInfo", "Description", Vim.Field("label", label + (count + (isController ? 0 : 1))), Vim.Field("summary", label.Trim())));
                    device.Element(Vim.Ns + "deviceInfo").AddBeforeSelf(device.Element(Vim.Ns + "key"));
                }
                XElement fileName = Vim.Child(Vim.Child(device, "backing"), "fileName");
                if (Vim.ChildText(change, "fileOperation") == "create" && fileName != null && fileName.Value.Trim().EndsWith("]", StringComparison.Ordinal))
                {
                    string name = (string)vm.Attribute("name");
                    int disks = hardware.Elements(Vim.Ns + "device").Count(d => (string)d.Attribute(Vim.XsiType) == "VirtualDisk");
                    fileName.Value = fileName.Value.Trim() + " " + name + "/" + name + (disks == 0 ? "" : "_" + disks) + ".vmdk";
                }
                hardware.Add(device);
            }
            SetChild(config, "changeVersion", Vim.Text(DateTime.UtcNow));
        }

        /// <summary>
        /// Moves a VM to another pool, host, datastore (its files' paths follow) or folder; null keeps that place.
        /// </summary>
        private static void Move(VCenterState state, XElement vm, string pool, string host, string datastore, string folder)
        {
            if (pool != null)
            {
                vm.SetAttributeValue("pool", pool);
            }
            if (host != null)
            {
                vm.SetAttributeValue("host", host);
                foreach (XElement runtime in new[] { Vim.Child(vm, "runtime"), Vim.Child(Vim.Child(vm, "summary"), "runtime") }.Where(r => r != null))
                {
                    Vim.Child(runtime, "host")?.SetValue(host);
                }
            }
            if (datastore != null)
            {
                string newName = (string)Element(state, datastore).Attribute("name");
                foreach (XElement path in Vim.Child(vm, "config").Descendants().Where(e => e.Name.LocalName == "vmPathName" || e.Name.LocalName == "fileName"))
                {
                    path.Value = "[" + newName + "]" + path.Value.Substring(path.Value.IndexOf(']') + 1);
                }
                vm.SetAttributeValue("datastore", datastore);
            }
            if (folder != null && folder != (string)vm.Parent.Attribute("id"))
            {
                XElement target = Element(state, folder);
                CheckNameIsFree(target, (string)vm.Attribute("name"), null);
                vm.Remove();
                target.Add(vm);
            }
            Refresh(state, vm);
        }

        /// <summary>
        /// The inventory element of a folder; the root folder's is the inventory's root.
        /// </summary>
        private static XElement FolderElement(VCenterState state, ManagedObject folder)
        {
            return folder.Value == state.ByField("rootFolder").Value ? InventoryOperations.Inventory : Element(folder);
        }

        /// <summary>
        /// Sets each field of the spec in the target: a data object field by field, any other value (and a field the
        /// target lacks) as given.
        /// </summary>
        private static void Merge(XElement target, XElement spec)
        {
            foreach (XElement field in spec.Elements())
            {
                XElement existing = target.Element(Vim.Ns + field.Name.LocalName);
                if (existing != null && existing.HasElements && field.HasElements)
                {
                    Merge(existing, field);
                    continue;
                }
                existing?.Remove();
                target.Add(Vim.Rename(field, field.Name.LocalName));
            }
        }

        /// <summary>
        /// The DiskChangeInfo of a disk of the VM (as the snapshot given holds it, else as it is) from the offset given to
        /// its end: with the change id "*" (the stand-in gives no other) the runs of sectors its data does not leave
        /// zero. The VM must track changes; a disk it does not have is a NotFound fault.
        /// </summary>
        private static XElement ChangedDiskAreas(SoapCall call)
        {
            string[] snapshotRef = Vim.ReadMoRef(call.Arg("snapshot"));
            Snapshot snapshot = snapshotRef == null ? null : SnapshotsOf(call.This).All.FirstOrDefault(s => s.Mo.Value == snapshotRef[1]);
            if (snapshotRef != null && snapshot == null)
            {
                throw VimFaultException.ManagedObjectNotFound(snapshotRef[0], snapshotRef[1]);
            }
            XElement config = snapshot?.Config ?? Vim.Child(Element(call.This), "config");
            XElement disk = Vim.Children(Vim.Child(config, "hardware"), "device")
                .FirstOrDefault(d => (string)d.Attribute(Vim.XsiType) == "VirtualDisk" && Vim.ChildText(d, "key") == call.ArgText("deviceKey"));
            if (disk == null)
            {
                throw VimFaultException.NotFound("The virtual machine " + call.This.Value + " has no disk " + call.ArgText("deviceKey") + ".");
            }
            string fileName = Vim.ChildText(Vim.Child(disk, "backing"), "fileName");
            if (Vim.ChildText(config, "changeTrackingEnabled") != "true")
            {
                throw new VimFaultException("FileFault", "Change tracking is not enabled for " + fileName + ".", Vim.Field("file", fileName));
            }
            // Only "*" is accepted here; vCenter also takes a change id from an earlier snapshot
            // and then reports only the areas written since.
            if (call.ArgText("changeId") != "*")
            {
                throw VimFaultException.InvalidArgument("changeId");
            }

            long capacity = Vim.ChildText(disk, "capacityInBytes") != null ? long.Parse(Vim.ChildText(disk, "capacityInBytes")) : long.Parse(Vim.ChildText(disk, "capacityInKB") ?? "0") * 1024;
            long start = long.Parse(call.ArgText("startOffset") ?? "0");
            byte[] data = DatastoreFileOperations.DiskData(fileName);
            long end = Math.Min(capacity, data.Length);
            var areas = new List<XElement>();
            long runStart = -1;
            for (long sector = start - start % c_sectorSize; sector < end + c_sectorSize; sector += c_sectorSize)
            {
                bool used = false;
                for (long i = sector; i < Math.Min(sector + c_sectorSize, end) && !used; i++)
                {
                    // An area counts as in use when one of its bytes is not zero, which comes from
                    // the disk file's data; vCenter's change tracking records which blocks were
                    // written, so a block of written zeros counts as in use there.
                    used = data[i] != 0;
                }
                if (used && runStart < 0)
                {
                    runStart = sector;
                }
                else if (!used && runStart >= 0)
                {
                    areas.Add(Vim.Data("changedArea", "DiskChangeExtent", Vim.Field("start", runStart), Vim.Field("length", sector - runStart)));
                    runStart = -1;
                }
            }
            return Vim.Data("returnval", "DiskChangeInfo", Vim.Field("startOffset", start), Vim.Field("length", capacity - start), areas);
        }

        /// <summary>
        /// Sets the properties of an entity (and those under it) again from its place in the tree.
        /// </summary>
        private static void Refresh(VCenterState state, XElement element)
        {
            foreach (XElement entity in element.DescendantsAndSelf().Where(e => e.Attribute("id") != null && e.Name.Namespace == Vim.Ns && e.Parent != null))
            {
                InventoryOperations.SetProperties(state, state.Get(null, (string)entity.Attribute("id")), entity, null);
            }
        }

        /// <summary>
        /// The VM's snapshot and rootSnapshot properties, read from its snapshot list, its capability (it can track
        /// changes from hardware version 7 on) and its disabledMethod.
        /// </summary>
        private static void Watch(VCenterState state, ManagedObject vm)
        {
            WatchDisabledMethods(vm);
            vm.Properties["capability"] = session =>
            {
                string version = Vim.ChildText(Vim.Child(Element(vm), "config"), "version") ?? "";
                int number;
                return Vim.Data("val", "VirtualMachineCapability",
                    Vim.Field("changeTrackingSupported", int.TryParse(version.Substring(version.IndexOf('-') + 1), out number) && number >= 7));
            };
            vm.Properties["snapshot"] = session =>
            {
                SnapshotList list = SnapshotsOf(vm);
                return list.All.Count == 0 ? null : Vim.Data("val", "VirtualMachineSnapshotInfo", Vim.MoRef("currentSnapshot", list.Current.Mo),
                    list.All.Where(s => s.Parent == null).Select(s => Tree(list, s, vm, "rootSnapshotList")));
            };
            vm.Properties["rootSnapshot"] = session => Vim.ArrayOf("val", "ManagedObjectReference",
                SnapshotsOf(vm).All.Where(s => s.Parent == null).Select(s => Vim.MoRef("ManagedObjectReference", s.Mo)).ToList());
        }

        private static XElement Tree(SnapshotList list, Snapshot snapshot, ManagedObject vm, string name)
        {
            return Vim.Data(name, "VirtualMachineSnapshotTree", Vim.MoRef("snapshot", snapshot.Mo), Vim.MoRef("vm", vm), Vim.Field("name", snapshot.Name),
                Vim.Field("description", snapshot.Description ?? ""), Vim.Field("id", snapshot.Id), Vim.Field("createTime", snapshot.CreateTime),
                Vim.Field("state", snapshot.Memory ? snapshot.PowerState : "poweredOff"), Vim.Field("quiesced", snapshot.Quiesced),
                list.All.Where(s => s.Parent == snapshot).Select(s => Tree(list, s, vm, "childSnapshotList")));
        }

        private static IEnumerable<Snapshot> SubTree(SnapshotList list, Snapshot snapshot)
        {
            return new[] { snapshot }.Concat(list.All.Where(s => s.Parent == snapshot).SelectMany(s => SubTree(list, s)));
        }

        private static SnapshotList SnapshotsOf(ManagedObject vm)
        {
            SnapshotList list;
            if (!s_snapshots.TryGetValue(vm.Value, out list))
            {
                s_snapshots[vm.Value] = list = new SnapshotList();
            }
            return list;
        }

        private static IEnumerable<XElement> PowerTask(VCenterState state, SoapCall call, string descriptionId, string newState, params string[] allowed)
        {
            return RunTask(state, call.This, descriptionId, () =>
            {
                XElement vm = Element(call.This);
                RequirePowerState(vm, allowed);
                SetPowerState(vm, newState);
                return null;
            });
        }

        public static string PowerState(XElement vm)
        {
            return Vim.ChildText(Vim.Child(vm, "runtime"), "powerState");
        }

        public static void SetPowerState(XElement vm, string powerState)
        {
            foreach (XElement runtime in new[] { Vim.Child(vm, "runtime"), Vim.Child(Vim.Child(vm, "summary"), "runtime") }.Where(r => r != null))
            {
                SetChild(runtime, "powerState", powerState);
                runtime.Elements(Vim.Ns + "bootTime").Remove();
                if (powerState == "poweredOn")
                {
                    runtime.Add(Vim.Field("bootTime", DateTime.UtcNow));
                }
            }
        }

        /// <summary>
        /// An InvalidPowerState fault unless the VM is in one of the states allowed.
        /// </summary>
        private static void RequirePowerState(XElement vm, params string[] allowed)
        {
            if (!allowed.Contains(PowerState(vm)))
            {
                throw InvalidPowerState(vm, allowed[0]);
            }
        }

        private static VimFaultException InvalidPowerState(XElement vm, string requested)
        {
            return new VimFaultException("InvalidPowerState",
                string.Format("The attempted operation cannot be performed in the current state ({0}).", PowerState(vm)),
                Vim.Field("requestedState", requested), Vim.Field("existingState", PowerState(vm)));
        }

        /// <summary>
        /// A DuplicateName fault when another entity under the parent has that name.
        /// </summary>
        private static void CheckNameIsFree(XElement parent, string name, XElement self)
        {
            XElement other = parent.Elements().FirstOrDefault(e => e != self && e.Attribute("id") != null && (string)e.Attribute("name") == name);
            if (other != null)
            {
                throw new VimFaultException("DuplicateName", "The name '" + name + "' already exists.", Vim.Field("name", name),
                    Vim.MoRef("object", other.Name.LocalName, (string)other.Attribute("id")));
            }
        }

        /// <summary>
        /// The methods disabled on an entity through DisableMethods.
        /// </summary>
        private static List<string> DisabledBy(string id)
        {
            List<string> methods;
            if (!s_disabled.TryGetValue(id, out methods))
            {
                s_disabled[id] = methods = new List<string>();
            }
            return methods;
        }

        /// <summary>
        /// An entity's disabledMethod: those its power state rules out (a VM's, or a vApp's from its VMs: on when
        /// any is on) and those disabled through DisableMethods.
        /// </summary>
        private static void WatchDisabledMethods(ManagedObject mo)
        {
            mo.Properties["disabledMethod"] = session =>
            {
                XElement element = Element(mo);
                IEnumerable<string> byState;
                if (mo.Type == "VirtualMachine")
                {
                    string power = PowerState(element);
                    byState = power == "poweredOn" ? new[] { "PowerOnVM_Task", "Destroy_Task", "UpgradeVM_Task", "CustomizeVM_Task" }
                        : power == "suspended" ? new[] { "SuspendVM_Task", "ResetVM_Task", "ShutdownGuest", "RebootGuest", "StandbyGuest" }
                        : new[] { "PowerOffVM_Task", "SuspendVM_Task", "ResetVM_Task", "ShutdownGuest", "RebootGuest", "StandbyGuest" };
                }
                else
                {
                    bool on = element.Descendants(Vim.Ns + "VirtualMachine").Any(vm => PowerState(vm) == "poweredOn");
                    byState = new[] { on ? "PowerOnVApp_Task" : "PowerOffVApp_Task" };
                }
                return Vim.ArrayOf("val", "xsd:string", byState.Concat(DisabledBy(mo.Value).Where(m => !byState.Contains(m))).Select(m => Vim.Field("string", m)).ToList());
            };
        }

        /// <summary>
        /// A pool's or vApp's config (ResourceConfigSpec) from the spec sent, for that entity.
        /// </summary>
        private static XElement ResourceConfig(XElement spec, string type, string id)
        {
            return Vim.Data("config", "ResourceConfigSpec", Vim.MoRef("entity", type, id), Vim.Field("changeVersion", Vim.Text(DateTime.UtcNow)),
                Vim.Children(spec, "cpuAllocation").Select(a => Vim.Rename(a, "cpuAllocation")),
                Vim.Children(spec, "memoryAllocation").Select(a => Vim.Rename(a, "memoryAllocation")));
        }

        private static string FirstHostOfPool(VCenterState state, string poolId)
        {
            XElement pool = Element(state, poolId);
            XElement owner = pool.AncestorsAndSelf().FirstOrDefault(e => e.Name == Vim.Ns + "ClusterComputeResource" || e.Name == Vim.Ns + "ComputeResource");
            return owner == null ? FirstHostOfPool(state, (string)pool.Attribute("pool")) : (string)owner.Elements(Vim.Ns + "HostSystem").First().Attribute("id");
        }

        /// <summary>
        /// The ConfigTarget of a compute resource's environment browser: the datastores of the host asked (or of
        /// every host of the compute resource).
        /// </summary>
        private static XElement ConfigTarget(VCenterState state, SoapCall call)
        {
            XElement computeResource = Element(state, call.This.Value.Substring("envbrowser-".Length));
            IEnumerable<XElement> hosts = Ref(call, "host") == null ? computeResource.Elements(Vim.Ns + "HostSystem") : new[] { Element(state, Ref(call, "host")) };
            var ids = new HashSet<string>(hosts.SelectMany(h => ((string)h.Attribute("datastore") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)));
            // The CPU and NUMA counts are fixed numbers in this stub, and only datastores are
            // listed; vCenter reports the host's real values together with its networks, devices
            // and other targets.
            return Vim.Data("returnval", "ConfigTarget",
                Vim.Field("numCpus", 16), Vim.Field("numCpuCores", 16), Vim.Field("numNumaNodes", 1),
                InventoryOperations.Inventory.Descendants(Vim.Ns + "Datastore").Where(d => ids.Contains((string)d.Attribute("id"))).Select(d =>
                    Vim.Data("datastore", "VirtualMachineDatastoreInfo", Vim.Field("name", (string)d.Attribute("name")),
                        Vim.Rename(Vim.Child(d, "summary") ?? Vim.Data("summary", "DatastoreSummary", Vim.MoRef("datastore", "Datastore", (string)d.Attribute("id")), Vim.Field("name", (string)d.Attribute("name"))), "datastore"),
                        Vim.Field("maxFileSize", 68719476736L), Vim.Field("mode", "readWrite"))));
        }

        private static string Ref(SoapCall call, string name)
        {
            return Vim.ReadMoRef(call.Arg(name))?[1];
        }

        public static void SetChild(XElement parent, string name, object value)
        {
            if (parent == null || value == null)
            {
                return;
            }
            XElement child = Vim.Child(parent, name);
            if (child == null)
            {
                parent.Add(Vim.Field(name, value));
            }
            else
            {
                child.Value = Vim.Text(value);
            }
        }

        public static XElement TypedMoRef(ManagedObject mo)
        {
            XElement value = Vim.MoRef("val", mo);
            value.Add(new XAttribute(Vim.XsiType, "ManagedObjectReference"));
            return value;
        }
    }
}
