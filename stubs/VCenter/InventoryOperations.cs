// Stand-in for a vCenter server: its inventory (datacenters, folders, compute resources, hosts, resource pools,
// vApps, VMs, datastores, networks, DV switches and port groups, opaque networks), loaded from Inventory.xml beside
// the program, with the managed-entity properties a vCenter derives from the tree.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace VCenterStandIn
{
    /// <summary>
    /// Each element of the inventory file named after a managed entity type is an object (attributes id and name);
    /// its nesting gives the tree (a Folder's children are its childEntity; a Datacenter's folders carry
    /// of="vmFolder|hostFolder|datastoreFolder|networkFolder"; a compute resource holds its hosts and its root
    /// ResourcePool; pools hold pools; a VirtualApp holds its VMs and child vApps). References across the tree are
    /// attributes: pool (the resource pool of a VM or vApp), host (a VM's host), datastore and network (space
    /// separated, on hosts and VMs). Every other child element is the value of the property of its name, as vim25
    /// XML with xsi:type. A property the type has but the file does not set reads as unset.
    /// </summary>
    internal static class InventoryOperations
    {
        public const string FileName = "Inventory.xml";

        /// <summary>
        /// The types of the inventory, each with its base types.
        /// </summary>
        private static readonly Dictionary<string, string[]> s_baseTypes = new Dictionary<string, string[]>
        {
            { "Folder", new[] { "ManagedEntity" } },
            { "StoragePod", new[] { "Folder", "ManagedEntity" } },
            { "Datacenter", new[] { "ManagedEntity" } },
            { "ComputeResource", new[] { "ManagedEntity" } },
            { "ClusterComputeResource", new[] { "ComputeResource", "ManagedEntity" } },
            { "HostSystem", new[] { "ManagedEntity" } },
            { "ResourcePool", new[] { "ManagedEntity" } },
            { "VirtualApp", new[] { "ResourcePool", "ManagedEntity" } },
            { "VirtualMachine", new[] { "ManagedEntity" } },
            { "Datastore", new[] { "ManagedEntity" } },
            { "Network", new[] { "ManagedEntity" } },
            { "DistributedVirtualPortgroup", new[] { "Network", "ManagedEntity" } },
            { "OpaqueNetwork", new[] { "Network", "ManagedEntity" } },
            { "DistributedVirtualSwitch", new[] { "ManagedEntity" } },
            { "VmwareDistributedVirtualSwitch", new[] { "DistributedVirtualSwitch", "ManagedEntity" } },
        };

        /// <summary>
        /// The properties of each type (its own; a type also has those of its bases), as the vim25 schema names them.
        /// </summary>
        private static readonly Dictionary<string, string> s_properties = new Dictionary<string, string>
        {
            { "ManagedEntity", "name parent effectiveRole overallStatus configStatus permission customValue value availableField declaredAlarmState triggeredAlarmState disabledMethod recentTask tag alarmActionsEnabled" },
            { "Folder", "childEntity childType namespace" },
            { "StoragePod", "summary podStorageDrsEntry" },
            { "Datacenter", "vmFolder hostFolder datastoreFolder networkFolder datastore network configuration" },
            { "ComputeResource", "host resourcePool datastore network environmentBrowser summary configurationEx" },
            { "ClusterComputeResource", "configuration drsRecommendation migrationHistory actionHistory drsFault recommendation" },
            { "HostSystem", "config hardware runtime summary vm datastore network configManager capability datastoreBrowser systemResources licensableResource" },
            { "ResourcePool", "resourcePool vm owner config runtime summary childConfiguration namespace" },
            { "VirtualApp", "parentFolder parentVApp vAppConfig datastore network childLink" },
            { "VirtualMachine", "config runtime summary guest layout layoutEx storage resourcePool parentVApp resourceConfig datastore network capability environmentBrowser snapshot rootSnapshot guestHeartbeatStatus" },
            { "Datastore", "info summary host vm browser capability iormConfiguration" },
            { "Network", "summary host vm" },
            { "DistributedVirtualPortgroup", "key config portKeys" },
            { "OpaqueNetwork", "capability extraConfig" },
            { "DistributedVirtualSwitch", "uuid capability summary config networkResourcePool portgroup runtime" },
            { "VmwareDistributedVirtualSwitch", "" },
        };

        /// <summary>
        /// Loads the inventory file beside the program into the state: the objects under the root folder, and
        /// the users, roles and permissions the file holds (see <see cref="AuthorizationOperations"/>).
        /// </summary>
        public static void Register(SoapEndpoint soap, VCenterState state)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName);
            XElement inventory = XDocument.Load(path).Root;

            // The root folder is a managed entity too (property specs of type ManagedEntity take it).
            ManagedObject rootFolder = new ManagedObject("Folder", state.ByField("rootFolder").Value, s_baseTypes["Folder"]);
            foreach (KeyValuePair<string, Func<Session, XElement>> property in state.ByField("rootFolder").Properties)
            {
                rootFolder.Properties[property.Key] = property.Value;
            }
            state.Add(rootFolder);
            var tree = new Dictionary<ManagedObject, XElement> { { rootFolder, inventory } };
            AddEntities(state, inventory, tree);
            AuthorizationOperations.Load(state, inventory);

            foreach (KeyValuePair<ManagedObject, XElement> pair in tree.ToList())
            {
                SetProperties(state, pair.Key, pair.Value, tree);
            }
            Console.WriteLine("inventory: {0} objects from {1}", tree.Count, path);
        }

        /// <summary>
        /// Adds an object for each entity element under <paramref name="parent"/>, depth first.
        /// </summary>
        private static void AddEntities(VCenterState state, XElement parent, Dictionary<ManagedObject, XElement> tree)
        {
            foreach (XElement element in parent.Elements().Where(IsEntity))
            {
                string type = element.Name.LocalName;
                var mo = new ManagedObject(type, (string)element.Attribute("id"), s_baseTypes[type]);
                state.Add(mo);
                tree[mo] = element;
                AddEntities(state, element, tree);
            }
        }

        private static bool IsEntity(XElement element)
        {
            return element.Name.Namespace == Vim.Ns && s_baseTypes.ContainsKey(element.Name.LocalName) && element.Attribute("id") != null;
        }

        private static void SetProperties(VCenterState state, ManagedObject mo, XElement element, Dictionary<ManagedObject, XElement> tree)
        {
            foreach (string type in mo.Types.Where(s_properties.ContainsKey))
            {
                foreach (string property in s_properties[type].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (!mo.Properties.ContainsKey(property))
                    {
                        mo.Properties[property] = session => null;
                    }
                }
            }
            Func<XElement, XElement> moRef = e => Vim.MoRef("ManagedObjectReference", e.Name.LocalName, (string)e.Attribute("id"));
            Func<IEnumerable<XElement>, XElement> refs = elements => Vim.ArrayOf("val", "ManagedObjectReference", elements.Select(moRef).ToList());
            Func<string, Func<Session, XElement>> one = id => session => id == null ? null : TypedMoRef(state.Get(null, id));
            XElement inventory = element.AncestorsAndSelf().Last();
            Func<string, IEnumerable<XElement>> all = type => inventory.Descendants(Vim.Ns + type).Where(IsEntity);
            Func<XElement, string, string[]> ids = (e, attribute) => ((string)e.Attribute(attribute) ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            Func<XElement, string, IEnumerable<XElement>> childrenOf = (e, type) => e.Elements(Vim.Ns + type).Where(IsEntity);
            string id = mo.Value;
            XElement parentElement = element.Parent;
            mo.Properties["effectiveRole"] = session => AuthorizationOperations.EffectiveRole(state, mo, session);
            if (parentElement == null)
            {
                mo.Properties["childEntity"] = session => refs(element.Elements().Where(IsEntity));
                return;
            }

            mo.Properties["name"] = session => Vim.Typed("val", "xsd:string", (string)element.Attribute("name"));
            mo.Properties["overallStatus"] = session => Vim.Typed("val", "ManagedEntityStatus", "green");
            mo.Properties["parent"] = one(parentElement == inventory ? state.ByField("rootFolder").Value : (string)parentElement.Attribute("id"));

            switch (mo.Type)
            {
                case "Folder":
                case "StoragePod":
                    mo.Properties["childEntity"] = session => refs(element.Elements().Where(IsEntity));
                    break;
                case "Datacenter":
                    foreach (XElement folder in childrenOf(element, "Folder"))
                    {
                        mo.Properties[(string)folder.Attribute("of")] = one((string)folder.Attribute("id"));
                    }
                    mo.Properties["datastore"] = session => refs(element.Descendants(Vim.Ns + "Datastore").Where(IsEntity));
                    mo.Properties["network"] = session => refs(element.Descendants().Where(e => IsEntity(e) && state.Get(null, (string)e.Attribute("id")).Types.Contains("Network")));
                    break;
                case "ComputeResource":
                case "ClusterComputeResource":
                    mo.Properties["host"] = session => refs(childrenOf(element, "HostSystem"));
                    mo.Properties["resourcePool"] = one((string)childrenOf(element, "ResourcePool").First().Attribute("id"));
                    mo.Properties["datastore"] = session => refs(ReferencedBy(inventory, childrenOf(element, "HostSystem"), "datastore"));
                    mo.Properties["network"] = session => refs(ReferencedBy(inventory, childrenOf(element, "HostSystem"), "network"));
                    break;
                case "HostSystem":
                    mo.Properties["vm"] = session => refs(all("VirtualMachine").Where(vm => (string)vm.Attribute("host") == id));
                    mo.Properties["datastore"] = session => refs(ReferencedBy(inventory, new[] { element }, "datastore"));
                    mo.Properties["network"] = session => refs(ReferencedBy(inventory, new[] { element }, "network"));
                    break;
                case "ResourcePool":
                case "VirtualApp":
                    XElement owner = element.Ancestors().FirstOrDefault(e => e.Name == Vim.Ns + "ClusterComputeResource" || e.Name == Vim.Ns + "ComputeResource");
                    mo.Properties["owner"] = one(owner == null ? OwnerOfPool(inventory, element) : (string)owner.Attribute("id"));
                    mo.Properties["resourcePool"] = session => refs(childrenOf(element, "ResourcePool").Concat(childrenOf(element, "VirtualApp"))
                        .Concat(all("VirtualApp").Where(app => (string)app.Attribute("pool") == id)));
                    mo.Properties["vm"] = session => refs(childrenOf(element, "VirtualMachine").Where(vm => mo.Type == "VirtualApp")
                        .Concat(all("VirtualMachine").Where(vm => (string)vm.Attribute("pool") == id)));
                    if (mo.Type == "VirtualApp")
                    {
                        XElement vAppConfig = element.Element(Vim.Ns + "vAppConfig");
                        mo.Properties["vAppConfig"] = session => vAppConfig == null ? null : WithEntityConfig(vAppConfig, childrenOf(element, "VirtualMachine").Concat(childrenOf(element, "VirtualApp")).Select(moRef));
                        bool inVApp = parentElement.Name == Vim.Ns + "VirtualApp";
                        mo.Properties["parent"] = one(inVApp ? (string)parentElement.Attribute("id") : (string)element.Attribute("pool"));
                        mo.Properties["parentFolder"] = one(inVApp ? null : (string)parentElement.Attribute("id"));
                        mo.Properties["parentVApp"] = one(inVApp ? (string)parentElement.Attribute("id") : null);
                    }
                    break;
                case "VirtualMachine":
                    bool inApp = parentElement.Name == Vim.Ns + "VirtualApp";
                    mo.Properties["parent"] = one(inApp ? null : (string)parentElement.Attribute("id"));
                    mo.Properties["parentVApp"] = one(inApp ? (string)parentElement.Attribute("id") : null);
                    mo.Properties["resourcePool"] = one(inApp ? (string)parentElement.Attribute("id") : (string)element.Attribute("pool"));
                    mo.Properties["datastore"] = session => refs(ReferencedBy(inventory, new[] { element }, "datastore"));
                    mo.Properties["network"] = session => refs(ReferencedBy(inventory, new[] { element }, "network"));
                    break;
                case "Datastore":
                case "Network":
                case "DistributedVirtualPortgroup":
                case "OpaqueNetwork":
                    string attribute = mo.Type == "Datastore" ? "datastore" : "network";
                    IEnumerable<XElement> hosts = all("HostSystem").Where(h => ids(h, attribute).Contains(id));
                    mo.Properties["vm"] = session => refs(all("VirtualMachine").Where(vm => ids(vm, attribute).Contains(id)));
                    mo.Properties["host"] = mo.Type != "Datastore"
                        ? (Func<Session, XElement>)(session => refs(hosts))
                        : session => Vim.ArrayOf("val", "DatastoreHostMount", hosts.Select(h => Vim.Data("DatastoreHostMount", "DatastoreHostMount", moRef(h).Rename("key"),
                            Vim.Data("mountInfo", "HostMountInfo", Vim.Field("accessMode", "readWrite"), Vim.Field("mounted", true), Vim.Field("accessible", true)))).ToList());
                    if (mo.Type == "DistributedVirtualPortgroup")
                    {
                        mo.Properties["key"] = session => Vim.Typed("val", "xsd:string", id);
                    }
                    break;
            }

            mo.Properties["recentTask"] = session => Vim.ArrayOf("val", "ManagedObjectReference", TaskOperations.RecentTasks(mo).Select(t => Vim.MoRef("ManagedObjectReference", t)).ToList());
            foreach (XElement value in element.Elements().Where(e => !IsEntity(e) && !(mo.Type == "VirtualApp" && e.Name.LocalName == "vAppConfig")))
            {
                XElement stored = value;
                mo.Properties[value.Name.LocalName] = session => stored;
            }
        }

        /// <summary>
        /// A vApp's VAppConfigInfo with an entityConfig (VAppEntityConfigInfo) for each VM and vApp it holds,
        /// before the annotation.
        /// </summary>
        private static XElement WithEntityConfig(XElement vAppConfig, IEnumerable<XElement> children)
        {
            XElement value = new XElement(vAppConfig);
            List<XElement> entityConfigs = children.Select((child, i) => Vim.Data("entityConfig", "VAppEntityConfigInfo", Vim.Rename(child, "key"),
                Vim.Field("tag", child.Value), Vim.Field("startOrder", i + 1), Vim.Field("startDelay", 120), Vim.Field("startAction", "powerOn"),
                Vim.Field("stopDelay", 120), Vim.Field("stopAction", "powerOff"))).ToList();
            XElement annotation = value.Element(Vim.Ns + "annotation");
            if (annotation != null)
            {
                annotation.AddBeforeSelf(entityConfigs);
            }
            else
            {
                value.Add(entityConfigs);
            }
            return value;
        }

        /// <summary>
        /// A reference as a property value, with xsi:type.
        /// </summary>
        private static XElement TypedMoRef(ManagedObject mo)
        {
            XElement value = Vim.MoRef("val", mo);
            value.Add(new XAttribute(Vim.XsiType, "ManagedObjectReference"));
            return value;
        }

        /// <summary>
        /// The owner of a pool outside a compute resource (a vApp in a folder): the owner of its resource pool.
        /// </summary>
        private static string OwnerOfPool(XElement inventory, XElement element)
        {
            string pool = (string)element.Attribute("pool") ?? (string)element.Ancestors(Vim.Ns + "VirtualApp").Select(a => a.Attribute("pool")).LastOrDefault();
            XElement poolElement = inventory.Descendants().FirstOrDefault(e => (string)e.Attribute("id") == pool);
            XElement owner = poolElement?.Ancestors().FirstOrDefault(e => e.Name == Vim.Ns + "ClusterComputeResource" || e.Name == Vim.Ns + "ComputeResource");
            return (string)owner?.Attribute("id");
        }

        /// <summary>
        /// The entities whose ids the elements list in that attribute (e.g. a host's datastores).
        /// </summary>
        private static IEnumerable<XElement> ReferencedBy(XElement inventory, IEnumerable<XElement> elements, string attribute)
        {
            var wanted = new HashSet<string>(elements.SelectMany(e => ((string)e.Attribute(attribute) ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)));
            return inventory.Descendants().Where(e => IsEntity(e) && wanted.Contains((string)e.Attribute("id")));
        }

        private static XElement Rename(this XElement element, string name)
        {
            return Vim.Rename(element, name);
        }
    }
}
