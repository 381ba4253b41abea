// Stand-in for a vCenter server: a host's storage system (HostStorageSystem), the calls whose *Completed events the
// vim25 proxy declares: VMFS (AttachVmfsExtent, ExpandVmfsExtent, UpgradeVmfs, UpgradeVmLayout,
// QueryUnresolvedVmfsVolume, ResolveMultipleUnresolvedVmfsVolumes(Ex_Task), UnmountForceMountedVmfsVolume), HBA rescans
// (RescanHba, RescanAllHba, RefreshStorageSystem), software iSCSI (UpdateSoftwareInternetScsiEnabled,
// UpdateInternetScsi*, Add/RemoveInternetScsiSendTargets, Add/RemoveInternetScsiStaticTargets) and multipathing
// (EnableMultipathPath, DisableMultipathPath), with the storageDeviceInfo and fileSystemVolumeInfo they change.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace VCenterStandIn
{
    /// <summary>
    /// A LUN a host sees (or will see after a rescan of its adapter), with its one path.
    /// </summary>
    internal class Lun
    {
        public string Name;
        public string Hba;
        public string Path;
        public string PathState = "active";
        public string Target;
    }

    /// <summary>
    /// A VMFS volume on a host: name, uuid, major version and the LUNs of its extents. A copy (snapshot LUN) of a
    /// volume the host already mounts is unresolved until resignatured or force-mounted.
    /// </summary>
    internal class VmfsVolume
    {
        public string Name;
        public string Uuid;
        public int Version = 6;
        public List<string> Extents = new List<string>();
        public bool ForceMounted;

        public XElement ToXml(string name)
        {
            // Capacity here is a fixed amount for each extent, whatever the disk, and blockSizeMb
            // and the minor part of the version string are fixed too, whereas a real host reports
            // each volume's actual size and format.
            return Vim.Data(name, "HostVmfsVolume", Vim.Field("type", "VMFS"), Vim.Field("name", Name), Vim.Field("capacity", 536870912000L * Extents.Count),
                Vim.Field("blockSizeMb", 1), Vim.Field("majorVersion", Version), Vim.Field("version", Version + ".82"), Vim.Field("uuid", Uuid),
                Extents.Select(e => new XElement(Vim.Ns + "extent", Vim.Field("diskName", e), Vim.Field("partition", 1))),
                Vim.Field("vmfsUpgradable", Version < 6), Vim.Field("forceMountedInfo", ForceMounted ? "" : null));
        }
    }

    internal class StorageState
    {
        public readonly List<Lun> Luns = new List<Lun>();
        public readonly List<Lun> Pending = new List<Lun>();
        public readonly List<VmfsVolume> Volumes = new List<VmfsVolume>();
        public readonly List<VmfsVolume> Unresolved = new List<VmfsVolume>();
        public bool SoftwareIscsi;
        public string IscsiName;
        public string IscsiAlias = "";
        public readonly Dictionary<string, XElement> IscsiProperties = new Dictionary<string, XElement>();
        public readonly List<string[]> SendTargets = new List<string[]>();
        public readonly List<string[]> StaticTargets = new List<string[]>();
        public int Rescans;
    }

    internal static class HostStorageOperations
    {
        public const string IscsiHba = "vmhba64";

        private static readonly Dictionary<HostState, StorageState> s_storage = new Dictionary<HostState, StorageState>();
        private static int s_next;

        public static bool IsIscsiHba(HostState host, string hba)
        {
            return hba == IscsiHba && s_storage[host].SoftwareIscsi;
        }

        /// <summary>
        /// The VMkernel NICs that can carry iSCSI to the adapter: those not on the management network.
        /// </summary>
        public static IEnumerable<XElement> BoundVnics(HostState host, string hba)
        {
            return host.Network.Elements(Vim.Ns + "vnic").Where(v => Vim.ChildText(v, "portgroup") != "Management Network");
        }

        public static void Register(SoapEndpoint soap, VCenterState state)
        {
            foreach (HostState host in HostOperations.Hosts.Values.Distinct())
            {
                AddStorage(state, host);
            }

            soap.Add("AttachVmfsExtent", call => Storage(call, (host, storage) =>
            {
                VmfsVolume volume = Volume(storage, call.ArgText("vmfsPath"));
                string disk = Vim.ChildText(call.Arg("extent"), "diskName");
                if (!storage.Luns.Any(l => l.Name == disk))
                {
                    throw VimFaultException.NotFound("The disk " + disk + " is not found.");
                }
                if (storage.Volumes.Any(v => v.Extents.Contains(disk)))
                {
                    throw new VimFaultException("ResourceInUse", "The disk " + disk + " already holds a VMFS extent.", Vim.Field("name", disk));
                }
                volume.Extents.Add(disk);
                host.Log("attached extent {0} to {1}", disk, volume.Name);
            }));
            soap.Add("ExpandVmfsExtent", call => Storage(call, (host, storage) =>
            {
                VmfsVolume volume = Volume(storage, call.ArgText("vmfsPath"));
                string disk = Vim.ChildText(call.Arg("extent"), "diskName");
                if (!volume.Extents.Contains(disk))
                {
                    throw VimFaultException.NotFound("The disk " + disk + " is not an extent of " + volume.Name + ".");
                }
                // This stub only checks that the disk is an extent of the volume and logs it: the
                // reported capacity stays the same, while on a real host the extent grows into the
                // free space on its disk.
                host.Log("expanded extent {0} of {1}", disk, volume.Name);
            }));
            soap.Add("UpgradeVmfs", call => Storage(call, (host, storage) =>
            {
                VmfsVolume volume = Volume(storage, call.ArgText("vmfsPath"));
                if (volume.Version >= 6)
                {
                    throw new VimFaultException("InvalidArgument", "The VMFS volume " + volume.Name + " is already at the latest version.", Vim.Field("invalidProperty", "vmfsPath"));
                }
                volume.Version = 6;
                host.Log("upgraded {0} to VMFS 6", volume.Name);
            }));
            // UpgradeVmLayout only writes a log line in this stub and changes no state.
            soap.Add("UpgradeVmLayout", call => Storage(call, (host, storage) => host.Log("upgraded the VM layout")));
            soap.Add("QueryUnresolvedVmfsVolume", call =>
            {
                StorageState storage = s_storage[HostOperations.Of(call.This)];
                // Every unresolved extent is reported with the same fixed block range, ordinal,
                // head-extent flag and reason "diskIdMismatch", and every volume as resolvable
                // with no missing extents or extra copies, whereas a real host derives these
                // values from the disks it finds.
                return storage.Unresolved.Select(v => Vim.Data("returnval", "HostUnresolvedVmfsVolume",
                    v.Extents.Select(e => Vim.Data("extent", "HostUnresolvedVmfsExtent", new XElement(Vim.Ns + "device", Vim.Field("diskName", e), Vim.Field("partition", 1)),
                        Vim.Field("devicePath", "/vmfs/devices/disks/" + e + ":1"), Vim.Field("vmfsUuid", v.Uuid), Vim.Field("isHeadExtent", true),
                        Vim.Field("ordinal", 0), Vim.Field("startBlock", 0), Vim.Field("endBlock", 511999), Vim.Field("reason", "diskIdMismatch"))),
                    Vim.Field("vmfsLabel", v.Name), Vim.Field("vmfsUuid", v.Uuid), Vim.Field("totalBlocks", 512000),
                    new XElement(Vim.Ns + "resolveStatus", Vim.Field("resolvable", true), Vim.Field("incompleteExtents", false), Vim.Field("multipleCopies", false)))).ToList();
            });
            soap.Add("ResolveMultipleUnresolvedVmfsVolumes", call =>
            {
                HostState host = HostOperations.Of(call.This);
                return call.Args("resolutionSpec").Select(spec => Resolve(host, spec, "returnval")).ToList();
            });
            soap.Add("ResolveMultipleUnresolvedVmfsVolumesEx_Task", call => VmLifecycleOperations.RunTask(state, HostOperations.Of(call.This).Host, "HostStorageSystem.resolveMultipleUnresolvedVmfsVolumes", () =>
            {
                HostState host = HostOperations.Of(call.This);
                return Vim.ArrayOf("result", "HostUnresolvedVmfsResolutionResult", call.Args("resolutionSpec").Select(spec => Resolve(host, spec, "HostUnresolvedVmfsResolutionResult")).ToList());
            }));
            soap.Add("UnmountForceMountedVmfsVolume", call => Storage(call, (host, storage) =>
            {
                string uuid = call.ArgText("vmfsUuid");
                VmfsVolume volume = storage.Volumes.FirstOrDefault(v => v.Uuid == uuid && v.ForceMounted)
                    ?? throw VimFaultException.NotFound("No force-mounted VMFS volume has the uuid " + uuid + ".");
                storage.Volumes.Remove(volume);
                volume.ForceMounted = false;
                storage.Unresolved.Add(volume);
                host.Log("unmounted the force-mounted volume {0}", volume.Name);
            }));

            soap.Add("RescanHba", call => Storage(call, (host, storage) =>
            {
                string hba = call.ArgText("hbaDevice");
                if (!Hbas(storage).Contains(hba))
                {
                    throw VimFaultException.NotFound("The adapter " + hba + " is not found.");
                }
                Rescan(host, storage, hba);
            }));
            soap.Add("RescanAllHba", call => Storage(call, (host, storage) =>
            {
                foreach (string hba in Hbas(storage))
                {
                    Rescan(host, storage, hba);
                }
            }));
            // RefreshStorageSystem only logs in this stub: nothing is re-read, since the storage
            // properties are built from StorageState each time they are asked for.
            soap.Add("RefreshStorageSystem", call => Storage(call, (host, storage) => host.Log("refreshed the storage system")));

            soap.Add("UpdateSoftwareInternetScsiEnabled", call => Storage(call, (host, storage) =>
            {
                storage.SoftwareIscsi = call.ArgText("enabled") == "true";
                if (!storage.SoftwareIscsi)
                {
                    storage.Luns.RemoveAll(l => l.Hba == IscsiHba);
                    storage.Pending.RemoveAll(l => l.Hba == IscsiHba);
                    storage.SendTargets.Clear();
                    storage.StaticTargets.Clear();
                }
                host.Log("software iSCSI {0}", storage.SoftwareIscsi ? "enabled" : "disabled");
            }));
            foreach (string[] property in new[]
            {
                new[] { "UpdateInternetScsiDiscoveryProperties", "discoveryProperties" },
                new[] { "UpdateInternetScsiAuthenticationProperties", "authenticationProperties" },
                new[] { "UpdateInternetScsiDigestProperties", "digestProperties" },
                new[] { "UpdateInternetScsiAdvancedOptions", "options" },
                new[] { "UpdateInternetScsiIPProperties", "ipProperties" },
            })
            {
                string field = property[1];
                soap.Add(property[0], call => Iscsi(call, (host, storage) =>
                {
                    XElement value = call.Arg(field) ?? throw VimFaultException.InvalidArgument(field);
                    storage.IscsiProperties[field] = HostOperations.Copy(value);
                    host.Log("iSCSI {0} updated", field);
                }));
            }
            soap.Add("UpdateInternetScsiName", call => Iscsi(call, (host, storage) =>
            {
                string name = call.ArgText("iScsiName");
                if (name == null || !name.StartsWith("iqn.", StringComparison.Ordinal) && !name.StartsWith("eui.", StringComparison.Ordinal))
                {
                    throw VimFaultException.InvalidArgument("iScsiName");
                }
                storage.IscsiName = name;
                host.Log("iSCSI name {0}", name);
            }));
            soap.Add("UpdateInternetScsiAlias", call => Iscsi(call, (host, storage) => storage.IscsiAlias = call.ArgText("iScsiAlias") ?? ""));
            soap.Add("AddInternetScsiSendTargets", call => Iscsi(call, (host, storage) =>
            {
                foreach (string[] target in Targets(call, false))
                {
                    if (!storage.SendTargets.Any(t => t.SequenceEqual(target)))
                    {
                        storage.SendTargets.Add(target);
                        AddIscsiLun(storage, target[0] + ":" + target[1]);
                        host.Log("iSCSI send target {0}:{1} added", target[0], target[1]);
                    }
                }
            }));
            soap.Add("RemoveInternetScsiSendTargets", call => Iscsi(call, (host, storage) =>
            {
                foreach (string[] target in Targets(call, false))
                {
                    RemoveTarget(host, storage, storage.SendTargets, target);
                }
            }));
            soap.Add("AddInternetScsiStaticTargets", call => Iscsi(call, (host, storage) =>
            {
                foreach (string[] target in Targets(call, true))
                {
                    if (!storage.StaticTargets.Any(t => t.SequenceEqual(target)))
                    {
                        storage.StaticTargets.Add(target);
                        AddIscsiLun(storage, string.Join(":", target));
                        host.Log("iSCSI static target {0} added", string.Join(":", target));
                    }
                }
            }));
            soap.Add("RemoveInternetScsiStaticTargets", call => Iscsi(call, (host, storage) =>
            {
                foreach (string[] target in Targets(call, true))
                {
                    RemoveTarget(host, storage, storage.StaticTargets, target);
                }
            }));

            soap.Add("EnableMultipathPath", call => Storage(call, (host, storage) => SetPath(host, storage, call.ArgText("pathName"), "active")));
            soap.Add("DisableMultipathPath", call => Storage(call, (host, storage) => SetPath(host, storage, call.ArgText("pathName"), "disabled")));
        }

        private static void AddStorage(VCenterState state, HostState host)
        {
            var storage = new StorageState { IscsiName = "iqn.1998-01.com.vmware:" + host.Name.Split('.')[0] + "-stand-in" };
            s_storage[host] = storage;
            foreach (XElement datastoreRef in host.Host.Properties["datastore"](null).Elements())
            {
                ManagedObject datastore = state.Get("Datastore", datastoreRef.Value.Trim());
                string url = Vim.ChildText(datastore.Properties["summary"](null), "url") ?? "";
                var volume = new VmfsVolume { Name = HostState.PropertyText(datastore, "name"), Uuid = url.TrimEnd('/').Split('/').Last() };
                storage.Volumes.Add(volume);
                volume.Extents.Add(AddLun(storage, "vmhba0", null, storage.Luns).Name);
            }
            VmfsVolume first = storage.Volumes.FirstOrDefault();
            if (first != null)
            {
                var copy = new VmfsVolume { Name = first.Name, Uuid = first.Uuid };
                copy.Extents.Add(AddLun(storage, "vmhba0", null, storage.Luns).Name);
                storage.Unresolved.Add(copy);
            }
            AddLun(storage, "vmhba0", null, storage.Luns);

            ManagedObject storageSystem = host.Managers["storageSystem"];
            storageSystem.Properties["storageDeviceInfo"] = session => Vim.Data("val", "HostStorageDeviceInfo",
                Hbas(storage).Select(hba => hba == IscsiHba
                    ? Vim.Data("hostBusAdapter", "HostInternetScsiHba", Vim.Field("key", "key-vim.host.InternetScsiHba-" + hba), Vim.Field("device", hba),
                        Vim.Field("bus", 0), Vim.Field("status", "online"), Vim.Field("model", "iSCSI Software Adapter"), Vim.Field("driver", "iscsi_vmk"),
                        Vim.Field("isSoftwareBased", true), storage.IscsiProperties.Values.Select(v => new XElement(v)),
                        storage.SendTargets.Select(t => new XElement(Vim.Ns + "configuredSendTarget", Vim.Field("address", t[0]), Vim.Field("port", t[1]))),
                        storage.StaticTargets.Select(t => new XElement(Vim.Ns + "configuredStaticTarget", Vim.Field("address", t[0]), Vim.Field("port", t[1]), Vim.Field("iScsiName", t[2]))),
                        Vim.Field("iScsiName", storage.IscsiName), Vim.Field("iScsiAlias", storage.IscsiAlias))
                    : Vim.Data("hostBusAdapter", "HostBlockHba", Vim.Field("key", "key-vim.host.BlockHba-" + hba), Vim.Field("device", hba), Vim.Field("bus", 0),
                        Vim.Field("status", "online"), Vim.Field("model", "PVSCSI SCSI Controller"), Vim.Field("driver", "pvscsi"))),
                storage.Luns.Select(l => Vim.Data("scsiLun", "HostScsiDisk", Vim.Field("key", "key-vim.host.ScsiDisk-" + l.Name), Vim.Field("uuid", l.Name),
                    Vim.Field("canonicalName", l.Name), Vim.Field("deviceName", "/vmfs/devices/disks/" + l.Name), Vim.Field("deviceType", "disk"),
                    Vim.Field("lunType", "disk"), Vim.Field("vendor", "VMware"), Vim.Field("model", "Virtual disk"))),
                Vim.Data("multipathInfo", "HostMultipathInfo", storage.Luns.Select(l => new XElement(Vim.Ns + "lun", Vim.Field("key", "key-vim.host.MultipathInfo.LogicalUnit-" + l.Name),
                    Vim.Field("id", l.Name), Vim.Field("lun", "key-vim.host.ScsiDisk-" + l.Name),
                    new XElement(Vim.Ns + "path", Vim.Field("key", "key-vim.host.MultipathInfo.Path-" + l.Path), Vim.Field("name", l.Path),
                        Vim.Field("pathState", l.PathState), Vim.Field("state", l.PathState), Vim.Field("isWorkingPath", l.PathState == "active"),
                        Vim.Field("adapter", "key-vim.host.BlockHba-" + l.Hba), Vim.Field("lun", "key-vim.host.MultipathInfo.LogicalUnit-" + l.Name))))));
            storageSystem.Properties["fileSystemVolumeInfo"] = session => Vim.Data("val", "HostFileSystemVolumeInfo", Vim.Field("volumeTypeList", "VMFS"),
                storage.Volumes.Select(v => new XElement(Vim.Ns + "mountInfo",
                    new XElement(Vim.Ns + "mountInfo", Vim.Field("path", "/vmfs/volumes/" + v.Uuid), Vim.Field("accessMode", "readWrite"), Vim.Field("mounted", true), Vim.Field("accessible", true)),
                    v.ToXml("volume"))));
            storageSystem.Properties["systemFile"] = session => null;
            storageSystem.Properties["multipathStateInfo"] = session => Vim.Data("val", "HostMultipathStateInfo",
                storage.Luns.Select(l => new XElement(Vim.Ns + "path", Vim.Field("name", l.Path), Vim.Field("pathState", l.PathState))));
        }

        private static Lun AddLun(StorageState storage, string hba, string target, List<Lun> list)
        {
            int number = ++s_next;
            var lun = new Lun
            {
                Name = "naa.6000c29" + number.ToString("x25"),
                Hba = hba,
                Path = hba + ":C0:T" + (hba == IscsiHba ? storage.Luns.Concat(storage.Pending).Count(l => l.Hba == hba) : 0) + ":L" + (hba == IscsiHba ? 0 : list.Count(l => l.Hba == hba)),
                Target = target
            };
            list.Add(lun);
            return lun;
        }

        /// <summary>
        /// A new iSCSI target brings one LUN, which the host sees at the next rescan of the adapter.
        /// </summary>
        private static void AddIscsiLun(StorageState storage, string target)
        {
            AddLun(storage, IscsiHba, target, storage.Pending);
        }

        private static void RemoveTarget(HostState host, StorageState storage, List<string[]> targets, string[] target)
        {
            string[] found = targets.FirstOrDefault(t => t.SequenceEqual(target))
                ?? throw VimFaultException.NotFound("The iSCSI target " + string.Join(":", target) + " is not configured.");
            targets.Remove(found);
            string key = string.Join(":", target);
            storage.Luns.RemoveAll(l => l.Target == key);
            storage.Pending.RemoveAll(l => l.Target == key);
            host.Log("iSCSI target {0} removed", key);
        }

        private static void Rescan(HostState host, StorageState storage, string hba)
        {
            List<Lun> found = storage.Pending.Where(l => l.Hba == hba).ToList();
            storage.Pending.RemoveAll(found.Contains);
            storage.Luns.AddRange(found);
            storage.Rescans++;
            host.Log("rescanned {0}: {1} new device(s)", hba, found.Count);
        }

        private static IEnumerable<string> Hbas(StorageState storage)
        {
            return storage.SoftwareIscsi ? new[] { "vmhba0", IscsiHba } : new[] { "vmhba0" };
        }

        private static void SetPath(HostState host, StorageState storage, string pathName, string pathState)
        {
            Lun lun = storage.Luns.FirstOrDefault(l => l.Path == pathName) ?? throw VimFaultException.NotFound("The path " + pathName + " is not found.");
            lun.PathState = pathState;
            host.Log("path {0} {1}", pathName, pathState);
        }

        private static VmfsVolume Volume(StorageState storage, string vmfsPath)
        {
            string uuid = (vmfsPath ?? "").TrimEnd('/').Split('/').Last();
            return storage.Volumes.FirstOrDefault(v => v.Uuid == uuid || v.Name == uuid)
                ?? throw VimFaultException.NotFound("The VMFS volume " + vmfsPath + " is not found.");
        }

        /// <summary>
        /// Resolves the unresolved volume whose extents the spec names: resignature mounts it as a new volume
        /// ("snap-…-{label}", new uuid); forceMount mounts it with its own uuid.
        /// </summary>
        private static XElement Resolve(HostState host, XElement spec, string name)
        {
            StorageState storage = s_storage[host];
            List<string> disks = Vim.Children(spec, "extentDevicePath").Select(p => p.Value.Trim().Split('/').Last().Split(':')[0]).ToList();
            string resolution = Vim.ChildText(spec, "uuidResolution");
            VmfsVolume volume = storage.Unresolved.FirstOrDefault(v => disks.Count > 0 && disks.All(v.Extents.Contains))
                ?? throw VimFaultException.NotFound("No unresolved VMFS volume is on " + string.Join(", ", disks) + ".");
            if (resolution != "resignature" && resolution != "forceMount")
            {
                throw VimFaultException.InvalidArgument("resolutionSpec.uuidResolution");
            }
            storage.Unresolved.Remove(volume);
            if (resolution == "resignature")
            {
                string uuid = Guid.NewGuid().ToString("N");
                volume.Name = "snap-" + uuid.Substring(0, 8) + "-" + volume.Name;
                volume.Uuid = uuid.Substring(0, 8) + "-" + uuid.Substring(8, 8) + "-" + uuid.Substring(16, 4) + "-" + uuid.Substring(20, 12);
            }
            volume.ForceMounted = resolution == "forceMount";
            storage.Volumes.Add(volume);
            host.Log("{0} of {1}: mounted as {2}", resolution, string.Join(", ", disks), volume.Name);
            return Vim.Data(name, "HostUnresolvedVmfsResolutionResult", Vim.Rename(HostOperations.Copy(spec), "spec"), volume.ToXml("vmfs"));
        }

        private static List<string[]> Targets(SoapCall call, bool isStatic)
        {
            return call.Args("targets").Select(t =>
            {
                string address = Vim.ChildText(t, "address") ?? throw VimFaultException.InvalidArgument("targets.address");
                string port = Vim.ChildText(t, "port") ?? "3260";
                return isStatic ? new[] { address, port, Vim.ChildText(t, "iScsiName") ?? throw VimFaultException.InvalidArgument("targets.iScsiName") } : new[] { address, port };
            }).ToList();
        }

        private static IEnumerable<XElement> Storage(SoapCall call, Action<HostState, StorageState> operation)
        {
            HostState host = HostOperations.Of(call.This);
            operation(host, s_storage[host]);
            return null;
        }

        private static IEnumerable<XElement> Iscsi(SoapCall call, Action<HostState, StorageState> operation)
        {
            return Storage(call, (host, storage) =>
            {
                string hba = call.ArgText("iScsiHbaDevice");
                if (!IsIscsiHba(host, hba))
                {
                    throw VimFaultException.NotFound("The iSCSI adapter " + hba + " is not found.");
                }
                operation(host, storage);
            });
        }
    }
}
