// Stand-in for a vCenter server: OVF import (the OVF manager's CreateImportSpec, a resource pool's ImportVApp), the NFC
// lease it gives (HttpNfcLeaseProgress, HttpNfcLeaseComplete, HttpNfcLeaseAbort, the lease's state and info) and the
// upload of each disk to the lease's URL (PUT or POST to /nfc/<lease>/<file> over HTTPS; GET reads it back).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace VCenterStandIn
{
    /// <summary>
    /// CreateImportSpec reads the descriptor's References, DiskSection and the first VirtualSystem's hardware (CPUs,
    /// memory, SCSI controllers, disks) into a VirtualMachineImportSpec and a file item per disk that has a file.
    /// ImportVApp creates the VM (powered off) and a lease that is ready at once, with a URL per file item. The lease
    /// keeps what each upload sent; an upload shorter than the size the descriptor gave is refused (400) and kept
    /// as far as it came. Complete ends the lease ("done") when every disk came whole and writes the disks to their
    /// datastore files; Abort ("error") destroys the VM.
    /// </summary>
    internal static class OvfOperations
    {
        private static readonly XNamespace s_ovf = "http://schemas.dmtf.org/ovf/envelope/1";
        private static readonly XNamespace s_rasd = "http://schemas.dmtf.org/wbem/wscim/1/cim-schema/2/CIM_ResourceAllocationSettingData";

        private class Lease
        {
            public ManagedObject Mo;
            public string State = "ready";
            public int Progress;
            public ManagedObject Vm;
            public TaskState Task;
            public XElement Error;
            public List<LeaseFile> Files = new List<LeaseFile>();
        }

        private class LeaseFile
        {
            public string ImportKey;
            public string DeviceKey;
            public string FileName;
            public string DatastorePath;
            public long Size;
            public byte[] Received;
        }

        /// <summary>
        /// The deviceId of each disk of the import specs made, by the disk's (negative) key in the spec.
        /// </summary>
        private static readonly Dictionary<string, string[]> s_importKeys = new Dictionary<string, string[]>();
        private static readonly Dictionary<string, Lease> s_leases = new Dictionary<string, Lease>();
        private static int s_next;

        private static VCenterState s_state;

        public static void Register(SoapEndpoint soap, VCenterState state)
        {
            s_state = state;
            soap.Add("CreateImportSpec", call => new[] { CreateImportSpec(state, call) });
            soap.Add("ImportVApp", call => new[] { Vim.MoRef("returnval", ImportVApp(state, call).Mo) });
            soap.Add("HttpNfcLeaseProgress", call =>
            {
                Lease lease = LeaseOf(call.This, "ready");
                // This stub only records the percent and never expires a lease. A real vCenter
                // puts a lease into the error state when no progress call arrives within its
                // leaseTimeout.
                lease.Progress = (int)call.Arg("percent");
                return null;
            });
            soap.Add("HttpNfcLeaseComplete", call =>
            {
                Lease lease = LeaseOf(call.This, "ready");
                LeaseFile missing = lease.Files.FirstOrDefault(f => f.Received == null || f.Received.Length < f.Size);
                if (missing != null)
                {
                    throw new VimFaultException("InvalidState", "The disk " + missing.FileName + " has not been uploaded whole.");
                }
                lease.Files.ForEach(f => DatastoreFileOperations.WriteFile(f.DatastorePath, f.Received));
                lease.State = "done";
                lease.Progress = 100;
                TaskOperations.SetState(state, lease.Task, "success", VmLifecycleOperations.Result(lease.Vm), null);
                return null;
            });
            soap.Add("HttpNfcLeaseAbort", call =>
            {
                Lease lease = LeaseOf(call.This, "ready");
                XElement fault = call.Arg("fault");
                lease.Error = fault == null ? TaskOperations.Fault("RequestCanceled", "The import was aborted.") : Vim.Data("error", "LocalizedMethodFault", fault.Elements());
                lease.State = "error";
                VmLifecycleOperations.RemoveEntity(state, VmLifecycleOperations.Element(lease.Vm));
                TaskOperations.SetState(state, lease.Task, "error", null, lease.Error);
                return null;
            });
        }

        /// <summary>
        /// The /nfc handler: PUT or POST stores the body as the lease's file, GET gives back what was stored.
        /// </summary>
        public static HttpResponse Transfer(HttpRequest request)
        {
            lock (s_state.SyncRoot)
            {
                string[] parts = request.Path.Trim('/').Split('/');
                Lease lease;
                LeaseFile file = null;
                if (parts.Length != 3 || !s_leases.TryGetValue(parts[1], out lease) || (file = lease.Files.FirstOrDefault(f => f.FileName == parts[2])) == null)
                {
                    return HttpResponse.Text(404, "Not Found", "No lease file at " + request.Path);
                }
                if (request.Method == "GET")
                {
                    return file.Received == null ? HttpResponse.Text(404, "Not Found", "Nothing uploaded yet") : new HttpResponse { Body = file.Received };
                }
                if (lease.State != "ready")
                {
                    return HttpResponse.Text(409, "Conflict", "The lease is " + lease.State);
                }
                file.Received = request.Body;
                Console.WriteLine("  nfc {0} {1}: {2} of {3} bytes for {4}", request.Method, request.Path, request.Body.Length, file.Size, file.DatastorePath);
                if (request.Body.Length < file.Size)
                {
                    return HttpResponse.Text(400, "Bad Request", string.Format("The upload of {0} ended after {1} of {2} bytes.", file.FileName, request.Body.Length, file.Size));
                }
                return HttpResponse.Text(200, "OK", "");
            }
        }

        private static XElement CreateImportSpec(VCenterState state, SoapCall call)
        {
            XElement envelope = XElement.Parse(call.ArgText("ovfDescriptor"));
            XElement parameters = call.Arg("cisp");
            string datastoreName = (string)VmLifecycleOperations.Element(state, Vim.ReadMoRef(call.Arg("datastore"))[1]).Attribute("name");
            XElement system = envelope.Descendants(s_ovf + "VirtualSystem").First();
            string name = Vim.ChildText(parameters, "entityName") ?? (string)system.Element(s_ovf + "Name") ?? (string)system.Attribute(s_ovf + "id");
            bool thin = Vim.ChildText(parameters, "diskProvisioning") == "thin";

            Dictionary<string, XElement> files = envelope.Descendants(s_ovf + "File").ToDictionary(f => (string)f.Attribute(s_ovf + "id"));
            Dictionary<string, XElement> disks = envelope.Descendants(s_ovf + "Disk").ToDictionary(d => (string)d.Attribute(s_ovf + "diskId"));
            List<XElement> items = system.Descendants(s_ovf + "Item").ToList();
            Func<XElement, string, string> rasd = (item, field) => (string)item.Element(s_rasd + field);
            Func<XElement, string> type = item => rasd(item, "ResourceType");
            int specNumber = ++s_next;

            var devices = new List<XElement>();
            var fileItems = new List<XElement>();
            var controllerKeys = new Dictionary<string, int>();
            foreach (XElement controller in items.Where(i => type(i) == "6"))
            {
                int key = -(specNumber * 100 + controllerKeys.Count + 1);
                controllerKeys[rasd(controller, "InstanceID")] = key;
                string subType = rasd(controller, "ResourceSubType") ?? "lsilogic";
                string xsiType = subType == "VirtualSCSI" ? "ParaVirtualSCSIController" : subType == "lsilogicsas" ? "VirtualLsiLogicSASController" : subType == "buslogic" ? "VirtualBusLogicController" : "VirtualLsiLogicController";
                devices.Add(DeviceChange(null, Vim.Data("device", xsiType, Vim.Field("key", key), Vim.Field("busNumber", rasd(controller, "Address") ?? "0"), Vim.Field("sharedBus", "noSharing"))));
            }
            foreach (XElement item in items.Where(i => type(i) == "17"))
            {
                string diskId = (rasd(item, "HostResource") ?? "").Split('/').Last();
                XElement disk;
                disks.TryGetValue(diskId, out disk);
                long capacityKb = disk == null ? 0 : long.Parse((string)disk.Attribute(s_ovf + "capacity")) * Units((string)disk.Attribute(s_ovf + "capacityAllocationUnits")) / 1024;
                int key = -(specNumber * 100 + 50 + fileItems.Count + devices.Count);
                int controllerKey;
                controllerKeys.TryGetValue(rasd(item, "Parent") ?? "", out controllerKey);
                devices.Add(DeviceChange("create", Vim.Data("device", "VirtualDisk", Vim.Field("key", key), Vim.Field("controllerKey", controllerKey),
                    Vim.Field("unitNumber", rasd(item, "AddressOnParent") ?? "0"), Vim.Field("capacityInKB", capacityKb),
                    Vim.Data("backing", "VirtualDiskFlatVer2BackingInfo", Vim.Field("fileName", "[" + datastoreName + "]"), Vim.Field("diskMode", "persistent"), Vim.Field("thinProvisioned", thin)))));
                XElement file;
                if (disk != null && disk.Attribute(s_ovf + "fileRef") != null && files.TryGetValue((string)disk.Attribute(s_ovf + "fileRef"), out file))
                {
                    string deviceId = "/" + (string)system.Attribute(s_ovf + "id") + "/VirtualHardwareSection/Item[" + rasd(item, "InstanceID") + "]";
                    s_importKeys[key.ToString()] = new[] { deviceId, (string)file.Attribute(s_ovf + "href"), (string)file.Attribute(s_ovf + "size") ?? "0" };
                    fileItems.Add(Vim.Data("fileItem", "OvfFileItem", Vim.Field("deviceId", deviceId), Vim.Field("path", (string)file.Attribute(s_ovf + "href")),
                        Vim.Field("size", (string)file.Attribute(s_ovf + "size") ?? "0"), Vim.Field("create", true)));
                }
            }

            XElement cpu = items.FirstOrDefault(i => type(i) == "3");
            XElement memory = items.FirstOrDefault(i => type(i) == "4");
            // The guest is always "otherGuest" here, and the descriptor's OperatingSystemSection
            // is ignored. A real vCenter's CreateImportSpec takes the guestId from that section.
            XElement configSpec = new XElement(Vim.Ns + "configSpec",
                Vim.Field("name", name),
                Vim.Field("guestId", "otherGuest"),
                new XElement(Vim.Ns + "files", Vim.Field("vmPathName", "[" + datastoreName + "]")),
                Vim.Field("numCPUs", cpu == null ? "1" : rasd(cpu, "VirtualQuantity")),
                Vim.Field("memoryMB", memory == null ? "1024" : rasd(memory, "VirtualQuantity")),
                devices);
            return Vim.Data("returnval", "OvfCreateImportSpecResult", Vim.Data("importSpec", "VirtualMachineImportSpec", configSpec), fileItems);
        }

        private static Lease ImportVApp(VCenterState state, SoapCall call)
        {
            XElement configSpec = Vim.Child(call.Arg("spec"), "configSpec");
            string[] folder = Vim.ReadMoRef(call.Arg("folder"));
            XElement parent = folder != null ? VmLifecycleOperations.Element(state, folder[1]) : VmLifecycleOperations.Element(call.This).AncestorsAndSelf(Vim.Ns + "Datacenter").Single()
                .Elements(Vim.Ns + "Folder").First(f => (string)f.Attribute("of") == "vmFolder");
            List<string> diskKeys = Vim.Children(configSpec, "deviceChange").Select(c => Vim.Child(c, "device"))
                .Where(d => ((string)d.Attribute(Vim.XsiType) ?? "").EndsWith("VirtualDisk")).Select(d => Vim.ChildText(d, "key")).ToList();
            ManagedObject vm = VmLifecycleOperations.NewVm(state, parent, configSpec, call.This.Type == "VirtualApp" ? null : call.This.Value, Vim.ReadMoRef(call.Arg("host"))?[1]);

            var lease = new Lease { Mo = state.Add(new ManagedObject("HttpNfcLease", "session[" + Guid.NewGuid() + "]nfc" + ++s_next)), Vm = vm };
            lease.Task = TaskOperations.Create(state, call.This, "ResourcePool.ImportVAppLRO", false);
            TaskOperations.SetState(state, lease.Task, "running", null, null);
            List<XElement> vmDisks = VmLifecycleOperations.Element(vm).Descendants(Vim.Ns + "device").Where(d => (string)d.Attribute(Vim.XsiType) == "VirtualDisk").ToList();
            for (int i = 0; i < diskKeys.Count && i < vmDisks.Count; i++)
            {
                string[] importKey;
                if (s_importKeys.TryGetValue(diskKeys[i], out importKey))
                {
                    lease.Files.Add(new LeaseFile
                    {
                        ImportKey = importKey[0],
                        DeviceKey = "/" + vm.Value + "/VirtualLsiLogicController0:" + Vim.ChildText(vmDisks[i], "unitNumber"),
                        FileName = "disk-" + i + ".vmdk",
                        DatastorePath = Vim.ChildText(Vim.Child(vmDisks[i], "backing"), "fileName"),
                        Size = long.Parse(importKey[2])
                    });
                }
            }
            string host = call.Http.GetHeader("Host");
            lease.Mo.Properties["state"] = session => Vim.Typed("val", "HttpNfcLeaseState", lease.State);
            lease.Mo.Properties["initializeProgress"] = session => Vim.Typed("val", "xsd:int", 100);
            lease.Mo.Properties["transferProgress"] = session => Vim.Typed("val", "xsd:int", lease.Progress);
            lease.Mo.Properties["error"] = session => lease.Error == null ? null : Vim.Rename(lease.Error, "val");
            // sslThumbprint is always empty in this stub. A real vCenter fills it with the
            // thumbprint of the host certificate that serves the upload URL.
            lease.Mo.Properties["info"] = session => Vim.Data("val", "HttpNfcLeaseInfo", Vim.MoRef("lease", lease.Mo), Vim.MoRef("entity", vm),
                lease.Files.Select(f => Vim.Data("deviceUrl", "HttpNfcLeaseDeviceUrl", Vim.Field("key", f.DeviceKey), Vim.Field("importKey", f.ImportKey),
                    Vim.Field("url", "https://" + host + "/nfc/" + lease.Mo.Value + "/" + f.FileName), Vim.Field("sslThumbprint", ""), Vim.Field("disk", true),
                    Vim.Field("targetId", f.FileName), Vim.Field("datastoreKey", f.DatastorePath))),
                Vim.Field("totalDiskCapacityInKB", vmDisks.Sum(d => long.Parse(Vim.ChildText(d, "capacityInKB") ?? "0"))), Vim.Field("leaseTimeout", 300));
            s_leases[lease.Mo.Value] = lease;
            return lease;
        }

        private static Lease LeaseOf(ManagedObject mo, string requiredState)
        {
            Lease lease = s_leases[mo.Value];
            if (lease.State != requiredState)
            {
                throw new VimFaultException("InvalidState", "The lease is " + lease.State + ".");
            }
            return lease;
        }

        private static XElement DeviceChange(string fileOperation, XElement device)
        {
            return new XElement(Vim.Ns + "deviceChange", Vim.Field("operation", "add"), Vim.Field("fileOperation", fileOperation), device);
        }

        /// <summary>
        /// The bytes of an OVF allocation unit ("byte * 2^30" and the like; bytes when none).
        /// </summary>
        private static long Units(string units)
        {
            if (string.IsNullOrEmpty(units))
            {
                return 1;
            }
            System.Text.RegularExpressions.Match power = System.Text.RegularExpressions.Regex.Match(units, @"2\s*\^\s*(\d+)");
            return power.Success ? 1L << int.Parse(power.Groups[1].Value) : 1;
        }
    }
}
