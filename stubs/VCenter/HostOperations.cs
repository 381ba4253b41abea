// Stand-in for a vCenter server: host administration. Each host of the inventory gets its configuration managers
// (service, firewall, network, vMotion, virtual NIC, autostart, patch, kernel module, iSCSI, access managers) and the
// parts of its config they change: maintenance mode (EnterMaintenanceMode_Task, ExitMaintenanceMode_Task),
// RebootHost_Task, ShutdownHost_Task, patches and VIBs (InstallHostPatchV2_Task, QueryHostPatch_Task,
// UninstallHostPatch_Task), UpdateModuleOptionString, the VMs' autostart (ReconfigureAutostart, the autostart manager's
// config), services (StartService, StopService, UpdateServicePolicy), firewall rulesets (EnableRuleset, DisableRuleset),
// lockdown mode (EnterLockdownMode, ExitLockdownMode, ChangeLockdownMode), vMotion NICs (QueryNetConfig,
// SelectVnicForNicType, DeselectVnicForNicType), port groups (AddPortGroup, UpdatePortGroup, RemovePortGroup),
// ReconfigureDVPortgroup_Task, iSCSI port binding (QueryBoundVnics) and the diagnostic manager (QueryDescriptions,
// BrowseDiagnosticLog, GenerateLogBundles_Task, bundles served under /diagnostics).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace VCenterStandIn
{
    /// <summary>
    /// A host's state: its config (HostConfigInfo) and runtime (HostRuntimeInfo) elements, changed in place, its
    /// configuration managers by their HostConfigManager field, its installed bulletins, module options, the
    /// vMotion-selected NICs and the lines of its log.
    /// </summary>
    internal class HostState
    {
        public ManagedObject Host;
        public XElement Config;
        public XElement Runtime;
        public readonly Dictionary<string, ManagedObject> Managers = new Dictionary<string, ManagedObject>();
        public readonly List<string> Bulletins = new List<string> { "ESXi-7.0U3-base" };
        public readonly Dictionary<string, string> ModuleOptions = new Dictionary<string, string>();
        public readonly HashSet<string> VMotionNics = new HashSet<string> { "vmk1" };
        public readonly List<string> LogLines = new List<string>();

        public string Name => PropertyText(Host, "name");

        public XElement Network => Config.Element(Vim.Ns + "network");

        public void Log(string format, params object[] args)
        {
            LogLines.Add(string.Format("{0:yyyy-MM-ddTHH:mm:ss.fffZ} hostd: {1}", DateTime.UtcNow, string.Format(format, args)));
        }

        public bool InMaintenanceMode
        {
            get { return Vim.ChildText(Runtime, "inMaintenanceMode") == "true"; }
            set { VmLifecycleOperations.SetChild(Runtime, "inMaintenanceMode", value); }
        }

        public static string PropertyText(ManagedObject mo, string property)
        {
            Func<Session, XElement> getter;
            return mo.Properties.TryGetValue(property, out getter) ? getter(null)?.Value : null;
        }
    }

    internal static class HostOperations
    {
        /// <summary>
        /// The configuration managers of a host: HostConfigManager field, managed object type.
        /// </summary>
        private static readonly string[][] s_managers =
        {
            new[] { "storageSystem", "HostStorageSystem" },
            new[] { "firewallSystem", "HostFirewallSystem" },
            new[] { "networkSystem", "HostNetworkSystem" },
            new[] { "vmotionSystem", "HostVMotionSystem" },
            new[] { "virtualNicManager", "HostVirtualNicManager" },
            new[] { "serviceSystem", "HostServiceSystem" },
            new[] { "autoStartManager", "HostAutoStartManager" },
            new[] { "patchManager", "HostPatchManager" },
            new[] { "iscsiManager", "IscsiManager" },
            new[] { "kernelModuleSystem", "HostKernelModuleSystem" },
            new[] { "hostAccessManager", "HostAccessManager" },
        };

        private static readonly Dictionary<string, HostState> s_hosts = new Dictionary<string, HostState>();
        private static readonly Dictionary<string, byte[]> s_bundles = new Dictionary<string, byte[]>();

        /// <summary>
        /// The host states by the value of the host, and of each of its managers.
        /// </summary>
        public static Dictionary<string, HostState> Hosts => s_hosts;

        public static HostState Of(ManagedObject mo)
        {
            HostState host;
            if (!s_hosts.TryGetValue(mo.Value, out host))
            {
                throw VimFaultException.ManagedObjectNotFound(mo.Type, mo.Value);
            }
            return host;
        }

        public static void Register(SoapEndpoint soap, VCenterState state)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, InventoryOperations.FileName);
            foreach (XElement element in XDocument.Load(path).Root.Descendants(Vim.Ns + "HostSystem"))
            {
                AddHost(state, state.Get("HostSystem", (string)element.Attribute("id")));
            }
            AddDvPortgroupPolicies(state, path);

            soap.Add("EnterMaintenanceMode_Task", call => VmLifecycleOperations.RunTask(state, call.This, "HostSystem.enterMaintenanceMode", () =>
            {
                HostState host = Of(call.This);
                if (host.InMaintenanceMode)
                {
                    throw new VimFaultException("InvalidState", "The host " + host.Name + " is already in maintenance mode.");
                }
                List<string> running = PoweredOnVms(state, host).ToList();
                if (running.Count > 0)
                {
                    throw new VimFaultException("InvalidState", string.Format("The host {0} has {1} powered-on virtual machine(s) ({2}); power them off or migrate them first.",
                        host.Name, running.Count, string.Join(", ", running)));
                }
                host.InMaintenanceMode = true;
                host.Log("entered maintenance mode");
                return null;
            }));
            soap.Add("ExitMaintenanceMode_Task", call => VmLifecycleOperations.RunTask(state, call.This, "HostSystem.exitMaintenanceMode", () =>
            {
                HostState host = Of(call.This);
                if (!host.InMaintenanceMode)
                {
                    throw new VimFaultException("InvalidState", "The host " + host.Name + " is not in maintenance mode.");
                }
                host.InMaintenanceMode = false;
                host.Log("exited maintenance mode");
                return null;
            }));
            soap.Add("RebootHost_Task", call => VmLifecycleOperations.RunTask(state, call.This, "HostSystem.reboot", () =>
            {
                HostState host = Of(call.This);
                CheckMayPowerDown(host, call.ArgText("force") == "true", "rebooted");
                // The reboot here is instant. Services come back by their policy and bootTime
                // moves, but connectionState stays connected. A real host disconnects from vCenter
                // until it has restarted.
                foreach (XElement service in host.Config.Element(Vim.Ns + "service").Elements(Vim.Ns + "service"))
                {
                    VmLifecycleOperations.SetChild(service, "running", Vim.ChildText(service, "policy") == "on");
                }
                VmLifecycleOperations.SetChild(host.Runtime, "bootTime", DateTime.UtcNow);
                host.Log("rebooted");
                return null;
            }));
            soap.Add("ShutdownHost_Task", call => VmLifecycleOperations.RunTask(state, call.This, "HostSystem.shutdown", () =>
            {
                HostState host = Of(call.This);
                CheckMayPowerDown(host, call.ArgText("force") == "true", "shut down");
                VmLifecycleOperations.SetChild(host.Runtime, "connectionState", "notResponding");
                VmLifecycleOperations.SetChild(host.Runtime, "powerState", "unknown");
                host.Log("shut down");
                return null;
            }));

            soap.Add("InstallHostPatchV2_Task", call => VmLifecycleOperations.RunTask(state, call.This, "HostPatchManager.InstallV2", () =>
            {
                HostState host = Of(call.This);
                // No file is downloaded or read here. Each bulletin ID is simply the file name of
                // a bundle or VIB URL without its extension, and the metaUrls and spec arguments
                // are ignored. ESXi instead reads bulletin IDs from the depot metadata and the VIB
                // descriptors.
                List<string> bulletins = call.Args("bundleUrls").Concat(call.Args("vibUrls")).Select(u => u.Value.Trim())
                    .Where(u => u.Length > 0).Select(u => Path.GetFileNameWithoutExtension(new Uri(u, UriKind.RelativeOrAbsolute).IsAbsoluteUri ? new Uri(u).AbsolutePath : u)).ToList();
                if (bulletins.Count == 0)
                {
                    throw VimFaultException.InvalidArgument("vibUrls");
                }
                string error = null;
                if (bulletins.All(host.Bulletins.Contains))
                {
                    error = "<error><errorCode>82</errorCode><errorDesc>Host is not changed.</errorDesc></error>";
                }
                host.Bulletins.AddRange(bulletins.Where(b => !host.Bulletins.Contains(b)));
                host.Log("installed {0}", string.Join(", ", bulletins));
                return PatchResult(host, error ?? "");
            }));
            soap.Add("QueryHostPatch_Task", call => VmLifecycleOperations.RunTask(state, call.This, "HostPatchManager.Query", () => PatchResult(Of(call.This), "")));
            soap.Add("UninstallHostPatch_Task", call => VmLifecycleOperations.RunTask(state, call.This, "HostPatchManager.Uninstall", () =>
            {
                HostState host = Of(call.This);
                foreach (string bulletin in call.Args("bulletinIds").Select(b => b.Value.Trim()))
                {
                    if (!host.Bulletins.Remove(bulletin))
                    {
                        throw VimFaultException.NotFound("The bulletin " + bulletin + " is not installed on " + host.Name + ".");
                    }
                    host.Log("uninstalled {0}", bulletin);
                }
                return PatchResult(host, "");
            }));
            soap.Add("UpdateModuleOptionString", call =>
            {
                HostState host = Of(call.This);
                string name = call.ArgText("name");
                // Any module name is accepted and stored, unlike ESXi, which raises NotFound for a
                // kernel module the host does not have.
                host.ModuleOptions[name] = call.ArgText("options") ?? "";
                host.Log("module {0} options '{1}' (take effect at reboot)", name, host.ModuleOptions[name]);
                return null;
            });
            soap.Add("ReconfigureAutostart", call =>
            {
                XElement config = call.This.Properties["config"](call.Session);
                XElement spec = call.Arg("spec");
                foreach (XElement field in Vim.Child(spec, "defaults")?.Elements() ?? Enumerable.Empty<XElement>())
                {
                    VmLifecycleOperations.SetChild(config.Element(Vim.Ns + "defaults"), field.Name.LocalName, field.Value);
                }
                foreach (XElement powerInfo in Vim.Children(spec, "powerInfo"))
                {
                    config.Elements(Vim.Ns + "powerInfo").Where(p => Vim.ChildText(p, "key") == Vim.ChildText(powerInfo, "key")).Remove();
                    config.Add(Vim.Rename(powerInfo, "powerInfo"));
                    Of(call.This).Log("VM {0}: start action {1}, stop action {2}", Vim.ChildText(powerInfo, "key"), Vim.ChildText(powerInfo, "startAction"), Vim.ChildText(powerInfo, "stopAction"));
                }
                return null;
            });

            soap.Add("StartService", call => SetService(call, "running", true));
            soap.Add("StopService", call => SetService(call, "running", false));
            soap.Add("UpdateServicePolicy", call => SetService(call, "policy", call.ArgText("policy")));
            soap.Add("EnableRuleset", call => SetRuleset(call, true));
            soap.Add("DisableRuleset", call => SetRuleset(call, false));

            soap.Add("EnterLockdownMode", call => SetLockdown(Of(call.This), "lockdownNormal"));
            soap.Add("ExitLockdownMode", call => SetLockdown(Of(call.This), "lockdownDisabled"));
            soap.Add("ChangeLockdownMode", call =>
            {
                string mode = call.ArgText("mode");
                if (!new[] { "lockdownDisabled", "lockdownNormal", "lockdownStrict" }.Contains(mode))
                {
                    throw VimFaultException.InvalidArgument("mode");
                }
                return SetLockdown(Of(call.This), mode);
            });

            soap.Add("QueryNetConfig", call => new[] { NetConfig(Of(call.This), call.ArgText("nicType"), "returnval", "VirtualNicManagerNetConfig") });
            soap.Add("SelectVnicForNicType", call => SelectVnic(call, true));
            soap.Add("DeselectVnicForNicType", call => SelectVnic(call, false));

            soap.Add("AddPortGroup", call =>
            {
                HostState host = Of(call.This);
                XElement spec = call.Arg("portgrp");
                string name = Vim.ChildText(spec, "name");
                if (PortGroup(host, name) != null)
                {
                    throw new VimFaultException("AlreadyExists", "The port group " + name + " already exists.", Vim.Field("name", name));
                }
                string vswitch = Vim.ChildText(spec, "vswitchName");
                if (!host.Network.Elements(Vim.Ns + "vswitch").Any(v => Vim.ChildText(v, "name") == vswitch))
                {
                    throw VimFaultException.NotFound("The virtual switch " + vswitch + " is not found on " + host.Name + ".");
                }
                host.Network.Elements(Vim.Ns + "portgroup").Last().AddAfterSelf(Vim.Data("portgroup", "HostPortGroup",
                    Vim.Field("key", "key-vim.host.PortGroup-" + name), Vim.Rename(Copy(spec), "spec")));
                host.Log("added port group {0} on {1}", name, vswitch);
                return null;
            });
            soap.Add("UpdatePortGroup", call =>
            {
                HostState host = Of(call.This);
                string name = call.ArgText("pgName");
                XElement portGroup = PortGroup(host, name) ?? throw VimFaultException.NotFound("The port group " + name + " is not found on " + host.Name + ".");
                XElement spec = Vim.Rename(Copy(call.Arg("portgrp")), "spec");
                portGroup.Element(Vim.Ns + "spec").ReplaceWith(spec);
                portGroup.Element(Vim.Ns + "key").Value = "key-vim.host.PortGroup-" + Vim.ChildText(spec, "name");
                host.Log("updated port group {0}", name);
                return null;
            });
            soap.Add("RemovePortGroup", call =>
            {
                HostState host = Of(call.This);
                string name = call.ArgText("pgName");
                XElement portGroup = PortGroup(host, name) ?? throw VimFaultException.NotFound("The port group " + name + " is not found on " + host.Name + ".");
                if (host.Network.Elements(Vim.Ns + "vnic").Any(v => Vim.ChildText(v, "portgroup") == name))
                {
                    throw new VimFaultException("ResourceInUse", "The port group " + name + " has virtual NICs.", Vim.Field("name", name));
                }
                portGroup.Remove();
                host.Log("removed port group {0}", name);
                return null;
            });
            soap.Add("ReconfigureDVPortgroup_Task", call => VmLifecycleOperations.RunTask(state, call.This, "DistributedVirtualPortgroup.reconfigure", () =>
            {
                XElement config = call.This.Properties["config"](null);
                XElement spec = call.Arg("spec");
                string version = Vim.ChildText(config, "configVersion");
                if (version != null && Vim.ChildText(spec, "configVersion") != version)
                {
                    throw new VimFaultException("ConcurrentAccess", "The port group configuration has changed since it was read.");
                }
                foreach (XElement value in spec.Elements().Where(e => e.Name.LocalName != "configVersion"))
                {
                    XElement current = config.Element(Vim.Ns + value.Name.LocalName);
                    XElement copy = Vim.Rename(Copy(value), value.Name.LocalName);
                    if (current == null)
                    {
                        config.Add(copy);
                    }
                    else
                    {
                        current.ReplaceWith(copy);
                    }
                }
                VmLifecycleOperations.SetChild(config, "configVersion", (int.Parse(version ?? "0") + 1).ToString());
                return null;
            }));

            soap.Add("QueryBoundVnics", call =>
            {
                HostState host = Of(call.This);
                string hba = call.ArgText("iScsiHbaName");
                if (!HostStorageOperations.IsIscsiHba(host, hba))
                {
                    throw VimFaultException.NotFound("The iSCSI adapter " + hba + " is not found on " + host.Name + ".");
                }
                // pathStatus and opStatus are fixed values in this stub, whereas ESXi reports the
                // actual path and compliance state of each bound VMkernel NIC.
                return HostStorageOperations.BoundVnics(host, hba).Select(vnic => Vim.Data("returnval", "IscsiPortInfo",
                    Vim.Field("vnicDevice", Vim.ChildText(vnic, "device")), Vim.Rename(vnic, "vnic"), Vim.Field("portgroupName", Vim.ChildText(vnic, "portgroup")),
                    Vim.Field("pathStatus", "notUsed"), Vim.Field("opStatus", "compliant"))).ToList();
            });

            soap.Add("QueryDescriptions", call =>
            {
                string[] target = Vim.ReadMoRef(call.Arg("host"));
                if (target != null)
                {
                    Of(state.Get("HostSystem", target[1]));
                }
                // The same three host log keys are returned whether or not a host is given. A real
                // vCenter describes its own logs, such as vpxd, when the host argument is absent.
                return new[] { "hostd", "vmkernel", "vpxa" }.Select(key => Vim.Data("returnval", "DiagnosticManagerLogDescriptor",
                    Vim.Field("key", key), Vim.Field("fileName", "/var/log/" + key + ".log"), Vim.Field("creator", key), Vim.Field("format", "plain"),
                    Vim.Field("mimeType", "text/plain"), Vim.Data("info", "Description", Vim.Field("label", key), Vim.Field("summary", key + " log")))).ToList();
            });
            soap.Add("BrowseDiagnosticLog", call =>
            {
                string[] target = Vim.ReadMoRef(call.Arg("host"));
                string key = call.ArgText("key");
                if (!new[] { "hostd", "vmkernel", "vpxa" }.Contains(key))
                {
                    throw VimFaultException.InvalidArgument("key");
                }
                // Only the hostd key yields lines, and they come from the host's own log list.
                // vmkernel and vpxa always come back empty here, and so does a call with no host,
                // whereas real servers return the contents of those log files.
                List<string> lines = target == null ? new List<string>() : Of(state.Get("HostSystem", target[1])).LogLines.Where(l => key == "hostd").ToList();
                int start = Math.Max(int.Parse(call.ArgText("start") ?? "1"), 1);
                int count = int.Parse(call.ArgText("lines") ?? "0");
                count = count <= 0 ? lines.Count : count;
                List<string> page = lines.Skip(start - 1).Take(count).ToList();
                return new[] { Vim.Data("returnval", "DiagnosticManagerLogHeader", Vim.Field("lineStart", start), Vim.Field("lineEnd", start + page.Count - 1),
                    page.Select(l => Vim.Field("lineText", l))) };
            });
            soap.Add("GenerateLogBundles_Task", call => VmLifecycleOperations.RunTask(state, state.ByField("rootFolder"), "DiagnosticManager.generateLogBundles", () =>
            {
                string authority = call.Http.GetHeader("Host");
                var bundles = new List<XElement>();
                foreach (XElement hostRef in call.Args("host"))
                {
                    HostState host = Of(state.Get("HostSystem", Vim.ReadMoRef(hostRef)[1]));
                    string file = "esx-" + host.Name + "-" + DateTime.UtcNow.ToString("yyyyMMddHHmmss") + ".tgz";
                    // The file is named .tgz, but its content is only the gzipped log text with no
                    // tar archive inside. A real support bundle is a gzipped tar of many files.
                    s_bundles[host.Name + "/" + file] = Gzip(host.LogLines);
                    bundles.Add(Vim.Data("DiagnosticManagerBundleInfo", "DiagnosticManagerBundleInfo", Vim.MoRef("system", host.Host),
                        Vim.Field("url", "https://" + authority + "/diagnostics/*/" + file)));
                }
                if (call.ArgText("includeDefault") == "true")
                {
                    string file = "vc-" + DateTime.UtcNow.ToString("yyyyMMddHHmmss") + ".tgz";
                    s_bundles["vcenter/" + file] = Gzip(new[] { "vCenter stand-in " + VCenterState.Version + " build-" + VCenterState.Build });
                    bundles.Add(Vim.Data("DiagnosticManagerBundleInfo", "DiagnosticManagerBundleInfo",
                        Vim.Field("url", "https://" + authority + "/diagnostics/vcenter/" + file)));
                }
                return Vim.ArrayOf("result", "DiagnosticManagerBundleInfo", bundles);
            }));
        }

        /// <summary>
        /// GET /diagnostics/{host name or "vcenter"}/{file}: a bundle GenerateLogBundles_Task made (the gzipped log).
        /// </summary>
        public static HttpResponse HandleBundle(VCenterState state, HttpRequest http)
        {
            byte[] bundle;
            lock (state.SyncRoot)
            {
                s_bundles.TryGetValue(Uri.UnescapeDataString(http.Path.Substring(Math.Min(http.Path.Length, "/diagnostics/".Length))), out bundle);
            }
            if (bundle == null)
            {
                return HttpResponse.Text(404, "Not Found", "No such bundle.");
            }
            var response = new HttpResponse { Body = bundle };
            response.AddHeader("Content-Type", "application/x-gzip");
            return response;
        }

        private static void AddHost(VCenterState state, ManagedObject mo)
        {
            var host = new HostState { Host = mo };
            string number = mo.Value.Substring(mo.Value.LastIndexOf('-') + 1);
            foreach (string[] manager in s_managers)
            {
                ManagedObject managerMo = state.Add(new ManagedObject(manager[1], manager[0] + "-" + number));
                host.Managers[manager[0]] = managerMo;
                s_hosts[managerMo.Value] = host;
            }
            s_hosts[mo.Value] = host;

            host.Config = mo.Properties["config"](null) ?? Vim.Data("config", "HostConfigInfo");
            if (host.Config.Element(Vim.Ns + "host") == null)
            {
                host.Config.AddFirst(Vim.MoRef("host", mo));
            }
            if (host.Config.Element(Vim.Ns + "product") == null)
            {
                host.Config.Element(Vim.Ns + "host").AddAfterSelf(new XElement(Vim.Ns + "product", Vim.Field("name", "VMware ESXi"),
                    Vim.Field("fullName", "VMware ESXi " + VCenterState.Version + " build-1"), Vim.Field("version", VCenterState.Version), Vim.Field("build", "1"),
                    Vim.Field("productLineId", "embeddedEsx"), Vim.Field("apiType", "HostAgent"), Vim.Field("apiVersion", VCenterState.ApiVersion)));
            }
            Func<string, string, XElement> vnic = (device, portGroup) => Vim.Data("vnic", "HostVirtualNic", Vim.Field("device", device),
                Vim.Field("key", "key-vim.host.VirtualNic-" + device), Vim.Field("portgroup", portGroup),
                new XElement(Vim.Ns + "spec", Vim.Field("mac", "00:50:56:6" + number.Last() + ":00:0" + device.Last()), Vim.Field("portgroup", portGroup), Vim.Field("mtu", 1500)));
            Func<string, XElement> portgroup = name => Vim.Data("portgroup", "HostPortGroup", Vim.Field("key", "key-vim.host.PortGroup-" + name),
                new XElement(Vim.Ns + "spec", Vim.Field("name", name), Vim.Field("vlanId", 0), Vim.Field("vswitchName", "vSwitch0"),
                    new XElement(Vim.Ns + "policy", new XElement(Vim.Ns + "shapingPolicy", Vim.Field("enabled", false)))));
            // Only three services and three firewall rulesets exist in this stub. A real ESXi host
            // lists many more, so StartService, UpdateServicePolicy or EnableRuleset on any other
            // key gives NotFound here.
            host.Config.Add(
                Vim.Data("network", "HostNetworkInfo",
                    Vim.Data("vswitch", "HostVirtualSwitch", Vim.Field("name", "vSwitch0"), Vim.Field("key", "key-vim.host.VirtualSwitch-vSwitch0"), Vim.Field("numPorts", 128), Vim.Field("mtu", 1500)),
                    portgroup("Management Network"), portgroup("VM Network"), portgroup("vMotion"),
                    Vim.Data("pnic", "PhysicalNic", Vim.Field("key", "key-vim.host.PhysicalNic-vmnic0"), Vim.Field("device", "vmnic0"), Vim.Field("driver", "vmxnet3")),
                    vnic("vmk0", "Management Network"), vnic("vmk1", "vMotion")),
                Vim.Data("service", "HostServiceInfo",
                    HostService("TSM-SSH", "SSH", "off", "sshServer"), HostService("TSM", "ESXi Shell", "off", null), HostService("ntpd", "NTP Daemon", "on", "ntpClient")),
                Vim.Data("firewall", "HostFirewallInfo",
                    new XElement(Vim.Ns + "defaultPolicy", Vim.Field("incomingBlocked", true), Vim.Field("outgoingBlocked", true)),
                    Ruleset("sshServer", "SSH Server", false, "TSM-SSH"), Ruleset("sshClient", "SSH Client", false, null), Ruleset("ntpClient", "NTP Client", true, "ntpd")),
                Vim.Field("adminDisabled", false),
                Vim.Field("lockdownMode", "lockdownDisabled"));
            XElement config = host.Config;
            mo.Properties["config"] = session => config;

            host.Runtime = mo.Properties["runtime"](null) ?? Vim.Data("runtime", "HostRuntimeInfo", Vim.Field("connectionState", "connected"), Vim.Field("powerState", "poweredOn"));
            if (host.Runtime.Element(Vim.Ns + "inMaintenanceMode") == null)
            {
                host.InMaintenanceMode = false;
            }
            XElement runtime = host.Runtime;
            mo.Properties["runtime"] = session => runtime;

            mo.Properties["configManager"] = session => Vim.Data("val", "HostConfigManager",
                s_managers.Select(m => Vim.MoRef(m[0], host.Managers[m[0]])));
            host.Managers["vmotionSystem"].Properties["netConfig"] = session => NetConfig(host, "vmotion", "val", "HostVMotionNetConfig");
            XElement autoStart = Vim.Data("val", "HostAutoStartManagerConfig", new XElement(Vim.Ns + "defaults", Vim.Field("enabled", false)));
            host.Managers["autoStartManager"].Properties["config"] = session => autoStart;
            host.Log("host {0} started", host.Name);
        }

        /// <summary>
        /// Gives each DV port group of the inventory the default port policy a vCenter reports (shaping off in and
        /// out) where its config has none, and a config version.
        /// </summary>
        private static void AddDvPortgroupPolicies(VCenterState state, string path)
        {
            foreach (XElement element in XDocument.Load(path).Root.Descendants(Vim.Ns + "DistributedVirtualPortgroup"))
            {
                XElement config = state.Get("DistributedVirtualPortgroup", (string)element.Attribute("id")).Properties["config"](null);
                if (config == null)
                {
                    continue;
                }
                Func<string, XElement> shaping = name => Vim.Data(name, "DVSTrafficShapingPolicy",
                    Vim.Field("inherited", false), Vim.Data("enabled", "BoolPolicy", Vim.Field("inherited", false), Vim.Field("value", false)),
                    Vim.Data("averageBandwidth", "LongPolicy", Vim.Field("inherited", false), Vim.Field("value", 100000000)),
                    Vim.Data("peakBandwidth", "LongPolicy", Vim.Field("inherited", false), Vim.Field("value", 100000000)),
                    Vim.Data("burstSize", "LongPolicy", Vim.Field("inherited", false), Vim.Field("value", 104857600)));
                if (config.Element(Vim.Ns + "defaultPortConfig") == null)
                {
                    config.Add(Vim.Data("defaultPortConfig", "DVPortSetting", shaping("inShapingPolicy"), shaping("outShapingPolicy")));
                }
                if (config.Element(Vim.Ns + "policy") == null)
                {
                    config.Add(Vim.Data("policy", "DVPortgroupPolicy", Vim.Field("blockOverrideAllowed", true), Vim.Field("shapingOverrideAllowed", false)));
                }
                if (config.Element(Vim.Ns + "configVersion") == null)
                {
                    config.Add(Vim.Field("configVersion", "1"));
                }
            }
        }

        private static XElement HostService(string key, string label, string policy, string ruleset)
        {
            return Vim.Data("service", "HostService", Vim.Field("key", key), Vim.Field("label", label), Vim.Field("required", false),
                Vim.Field("uninstallable", false), Vim.Field("running", policy == "on"), ruleset == null ? null : Vim.Field("ruleset", ruleset), Vim.Field("policy", policy));
        }

        private static XElement Ruleset(string key, string label, bool enabled, string service)
        {
            return Vim.Data("ruleset", "HostFirewallRuleset", Vim.Field("key", key), Vim.Field("label", label), Vim.Field("required", false),
                Vim.Field("enabled", enabled), service == null ? null : Vim.Field("service", service));
        }

        /// <summary>
        /// The names of the powered-on VMs on the host (from each VM's runtime).
        /// </summary>
        private static IEnumerable<string> PoweredOnVms(VCenterState state, HostState host)
        {
            foreach (XElement vmRef in host.Host.Properties["vm"](null).Elements())
            {
                ManagedObject vm = state.Get("VirtualMachine", vmRef.Value.Trim());
                if (Vim.ChildText(vm.Properties["runtime"](null), "powerState") == "poweredOn")
                {
                    yield return HostState.PropertyText(vm, "name");
                }
            }
        }

        /// <summary>
        /// A host is rebooted or shut down from maintenance mode, or when forced.
        /// </summary>
        private static void CheckMayPowerDown(HostState host, bool force, string what)
        {
            if (!force && !host.InMaintenanceMode)
            {
                throw new VimFaultException("InvalidState", "The host " + host.Name + " is not in maintenance mode; it can be " + what + " only with force.");
            }
        }

        /// <summary>
        /// A HostPatchManagerResult whose xmlResult lists the installed bulletins, with the error element given.
        /// </summary>
        private static XElement PatchResult(HostState host, string error)
        {
            string xml = "<esxupdate-response><version>1.50</version><bulletin-list>" +
                string.Concat(host.Bulletins.Select(b => "<bulletin><id>" + System.Security.SecurityElement.Escape(b) + "</id></bulletin>")) +
                "</bulletin-list>" + error + "</esxupdate-response>";
            return Vim.Data("result", "HostPatchManagerResult", Vim.Field("version", "1.50"), Vim.Field("xmlResult", xml));
        }

        private static IEnumerable<XElement> SetService(SoapCall call, string field, object value)
        {
            HostState host = Of(call.This);
            string id = call.ArgText("id");
            XElement service = host.Config.Element(Vim.Ns + "service").Elements(Vim.Ns + "service").FirstOrDefault(s => Vim.ChildText(s, "key") == id)
                ?? throw VimFaultException.NotFound("The service " + id + " is not found on " + host.Name + ".");
            if (field == "policy" && !new[] { "on", "off", "automatic" }.Contains(value))
            {
                throw VimFaultException.InvalidArgument("policy");
            }
            VmLifecycleOperations.SetChild(service, field, value);
            host.Log("service {0} {1} {2}", id, field, Vim.Text(value));
            return null;
        }

        private static IEnumerable<XElement> SetRuleset(SoapCall call, bool enabled)
        {
            HostState host = Of(call.This);
            string id = call.ArgText("id");
            XElement ruleset = host.Config.Element(Vim.Ns + "firewall").Elements(Vim.Ns + "ruleset").FirstOrDefault(s => Vim.ChildText(s, "key") == id)
                ?? throw VimFaultException.NotFound("The ruleset " + id + " is not found on " + host.Name + ".");
            VmLifecycleOperations.SetChild(ruleset, "enabled", enabled);
            host.Log("firewall ruleset {0} enabled {1}", id, Vim.Text(enabled));
            return null;
        }

        private static IEnumerable<XElement> SetLockdown(HostState host, string mode)
        {
            VmLifecycleOperations.SetChild(host.Config, "lockdownMode", mode);
            VmLifecycleOperations.SetChild(host.Config, "adminDisabled", mode != "lockdownDisabled");
            host.Log("lockdown mode {0}", mode);
            return null;
        }

        /// <summary>
        /// The NICs of a type and those selected for it: vmotion selects from the host's VMkernel NICs, management
        /// is vmk0.
        /// </summary>
        private static XElement NetConfig(HostState host, string nicType, string name, string xsiType)
        {
            // Only vmotion and management are accepted. The VirtualNicManager of vSphere also
            // takes other NIC types, such as faultToleranceLogging, vSphereReplication and vsan,
            // and these give InvalidArgument here.
            if (nicType != "vmotion" && nicType != "management")
            {
                throw VimFaultException.InvalidArgument("nicType");
            }
            List<XElement> vnics = host.Network.Elements(Vim.Ns + "vnic").ToList();
            IEnumerable<string> selected = nicType == "vmotion" ? host.VMotionNics : new[] { "vmk0" };
            bool vmotionSystem = xsiType == "HostVMotionNetConfig";
            return Vim.Data(name, xsiType,
                vmotionSystem ? null : Vim.Field("nicType", nicType),
                vmotionSystem ? null : Vim.Field("multiSelectAllowed", true),
                vnics.Select(v => Vim.Rename(v, "candidateVnic")),
                vmotionSystem
                    ? (object)Vim.Field("selectedVnic", selected.Select(d => "key-vim.host.VirtualNic-" + d).FirstOrDefault())
                    : selected.Select(d => Vim.Field("selectedVnic", nicType + "." + "key-vim.host.VirtualNic-" + d)));
        }

        private static IEnumerable<XElement> SelectVnic(SoapCall call, bool select)
        {
            HostState host = Of(call.This);
            string nicType = call.ArgText("nicType");
            string device = call.ArgText("device");
            // Only vmotion can be selected or deselected in this stub. ESXi also allows management
            // and the other NIC types, so the management selection that QueryNetConfig reports
            // here is always vmk0.
            if (nicType != "vmotion")
            {
                throw VimFaultException.InvalidArgument("nicType");
            }
            if (!host.Network.Elements(Vim.Ns + "vnic").Any(v => Vim.ChildText(v, "device") == device))
            {
                throw VimFaultException.NotFound("The virtual NIC " + device + " is not found on " + host.Name + ".");
            }
            if (select)
            {
                host.VMotionNics.Add(device);
            }
            else
            {
                host.VMotionNics.Remove(device);
            }
            host.Log("{0} {1} for {2}", select ? "selected" : "deselected", device, nicType);
            return null;
        }

        private static XElement PortGroup(HostState host, string name)
        {
            return host.Network.Elements(Vim.Ns + "portgroup").FirstOrDefault(p => Vim.ChildText(Vim.Child(p, "spec"), "name") == name);
        }

        /// <summary>
        /// A copy of a request argument, in urn:vim25 throughout.
        /// </summary>
        public static XElement Copy(XElement element)
        {
            return new XElement(Vim.Ns + element.Name.LocalName,
                element.Attributes().Where(a => !a.IsNamespaceDeclaration).Select(a => a.Name == Vim.XsiType ? new XAttribute(Vim.XsiType, a.Value.Substring(a.Value.IndexOf(':') + 1)) : a),
                element.Nodes().Select(n => n is XElement ? Copy((XElement)n) : n));
        }

        private static byte[] Gzip(IEnumerable<string> lines)
        {
            using (var buffer = new MemoryStream())
            {
                using (var gzip = new GZipStream(buffer, CompressionMode.Compress))
                {
                    byte[] text = Encoding.UTF8.GetBytes(string.Join("\n", lines) + "\n");
                    gzip.Write(text, 0, text.Length);
                }
                return buffer.ToArray();
            }
        }
    }
}
