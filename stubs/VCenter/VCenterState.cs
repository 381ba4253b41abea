// Stand-in for a vCenter server: its in-memory state (managed objects, sessions, registered extensions, settings).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace VCenterStandIn
{
    /// <summary>
    /// A managed object: its reference (type, value), the types whose properties it has (its own and its
    /// bases, for property specs that name a base type), and its properties, each read from the state when
    /// asked. A property getter returns an element carrying xsi:type (see <see cref="Vim"/>), or null when unset.
    /// </summary>
    internal class ManagedObject
    {
        public ManagedObject(string type, string value, params string[] baseTypes)
        {
            Type = type;
            Value = value;
            Types = new[] { type }.Concat(baseTypes).ToArray();
        }

        public string Type { get; }

        public string Value { get; }

        public string[] Types { get; }

        public Dictionary<string, Func<Session, XElement>> Properties { get; } = new Dictionary<string, Func<Session, XElement>>();
    }

    /// <summary>
    /// A logged-in session, found by its vmware_soap_session cookie.
    /// </summary>
    internal class Session
    {
        public string Cookie { get; set; }
        public string Key { get; set; }
        public string UserName { get; set; }
        public DateTime LoginTime { get; set; }
        public DateTime LastActiveTime { get; set; }
        public string Locale { get; set; }
        public string IpAddress { get; set; }
        public string UserAgent { get; set; }
        public long CallCount { get; set; }

        /// <summary>
        /// The UserSession data object.
        /// </summary>
        public XElement ToXml(string name)
        {
            return Vim.Data(name, "UserSession",
                Vim.Field("key", Key),
                Vim.Field("userName", UserName),
                Vim.Field("fullName", UserName),
                Vim.Field("loginTime", LoginTime),
                Vim.Field("lastActiveTime", LastActiveTime),
                Vim.Field("locale", Locale),
                Vim.Field("messageLocale", Locale),
                Vim.Field("extensionSession", false),
                Vim.Field("ipAddress", IpAddress),
                Vim.Field("userAgent", UserAgent),
                Vim.Field("callCount", CallCount));
        }
    }

    /// <summary>
    /// Everything the stand-in knows. Calls reach it one at a time (the SOAP endpoint holds <see cref="SyncRoot"/>).
    /// </summary>
    internal class VCenterState
    {
        public const string ApiVersion = "7.0.3.0";
        public const string Version = "7.0.3";
        public const string Build = "1000003";

        /// <summary>
        /// The references of the service content, in the order of the ServiceContent type, with the
        /// type and value of each; "about" goes after viewManager.
        /// </summary>
        private static readonly string[][] s_serviceContentReferences =
        {
            new[] { "rootFolder", "Folder", "group-d1" },
            new[] { "propertyCollector", "PropertyCollector", "propertyCollector" },
            new[] { "viewManager", "ViewManager", "ViewManager" },
            new[] { "setting", "OptionManager", "VpxSettings" },
            new[] { "userDirectory", "UserDirectory", "UserDirectory" },
            new[] { "sessionManager", "SessionManager", "SessionManager" },
            new[] { "authorizationManager", "AuthorizationManager", "AuthorizationManager" },
            new[] { "serviceManager", "ServiceManager", "ServiceMgr" },
            new[] { "perfManager", "PerformanceManager", "PerfMgr" },
            new[] { "scheduledTaskManager", "ScheduledTaskManager", "ScheduledTaskManager" },
            new[] { "alarmManager", "AlarmManager", "AlarmManager" },
            new[] { "eventManager", "EventManager", "EventManager" },
            new[] { "taskManager", "TaskManager", "TaskManager" },
            new[] { "extensionManager", "ExtensionManager", "ExtensionManager" },
            new[] { "customizationSpecManager", "CustomizationSpecManager", "CustomizationSpecManager" },
            new[] { "customFieldsManager", "CustomFieldsManager", "CustomFieldsManager" },
            new[] { "diagnosticManager", "DiagnosticManager", "DiagMgr" },
            new[] { "licenseManager", "LicenseManager", "LicenseManager" },
            new[] { "searchIndex", "SearchIndex", "SearchIndex" },
            new[] { "fileManager", "FileManager", "FileManager" },
            new[] { "datastoreNamespaceManager", "DatastoreNamespaceManager", "DatastoreNamespaceManager" },
            new[] { "virtualDiskManager", "VirtualDiskManager", "virtualDiskManager" },
            new[] { "ovfManager", "OvfManager", "OvfManager" },
            new[] { "ipPoolManager", "IpPoolManager", "IpPoolManager" },
            new[] { "dvSwitchManager", "DistributedVirtualSwitchManager", "DVSManager" },
            new[] { "localizationManager", "LocalizationManager", "LocalizationManager" },
            new[] { "storageResourceManager", "StorageResourceManager", "StorageResourceManager" },
            new[] { "guestOperationsManager", "GuestOperationsManager", "guestOperationsManager" },
        };

        private readonly Dictionary<string, ManagedObject> m_objects = new Dictionary<string, ManagedObject>();

        public VCenterState(string user, string password)
        {
            User = user;
            Password = password;
            InstanceUuid = Guid.NewGuid().ToString();

            ServiceInstance = Add(new ManagedObject("ServiceInstance", "ServiceInstance"));
            foreach (string[] reference in s_serviceContentReferences)
            {
                Add(new ManagedObject(reference[1], reference[2]));
            }
            ServiceInstance.Properties["content"] = session => ServiceContent("val");
            ServiceInstance.Properties["serverClock"] = session => Vim.Typed("val", "xsd:dateTime", DateTime.UtcNow);

            ManagedObject rootFolder = ByField("rootFolder");
            rootFolder.Properties["name"] = session => Vim.Typed("val", "xsd:string", "Datacenters");
            rootFolder.Properties["childType"] = session => Vim.ArrayOf("val", "xsd:string",
                new[] { Vim.Field("string", "Folder"), Vim.Field("string", "Datacenter") });
            rootFolder.Properties["childEntity"] = session => Vim.ArrayOf("val", "ManagedObjectReference", new XElement[0]);

            Settings.Add(Vim.Data("OptionValue", "OptionValue", Vim.Field("key", "VirtualCenter.InstanceName"), Vim.Typed("value", "xsd:string", Dns.GetHostName())));
        }

        public object SyncRoot { get; } = new object();

        public string User { get; }

        public string Password { get; }

        public string InstanceUuid { get; }

        public ManagedObject ServiceInstance { get; }

        /// <summary>
        /// More users that can log in (the inventory's), with their passwords.
        /// </summary>
        public Dictionary<string, string> Users { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Sessions by cookie.
        /// </summary>
        public Dictionary<string, Session> Sessions { get; } = new Dictionary<string, Session>();

        /// <summary>
        /// Registered extensions, each the Extension element as the client sent it, in registration order.
        /// </summary>
        public List<XElement> Extensions { get; } = new List<XElement>();

        /// <summary>
        /// The server's settings, the OptionValues of its option manager: its instance name is the name of the machine
        /// it runs on.
        /// </summary>
        public List<XElement> Settings { get; } = new List<XElement>();

        public ManagedObject Add(ManagedObject mo)
        {
            m_objects[mo.Value] = mo;
            return mo;
        }

        /// <summary>
        /// Drops an object (a destroyed collector, filter, task or alarm); its reference is then not found.
        /// </summary>
        public void Remove(ManagedObject mo)
        {
            m_objects.Remove(mo.Value);
        }

        /// <summary>
        /// The object of that reference; a ManagedObjectNotFound fault when there is none of that type.
        /// </summary>
        public ManagedObject Get(string type, string value)
        {
            ManagedObject mo;
            if (value == null || !m_objects.TryGetValue(value, out mo) || (type != null && !mo.Types.Contains(type)))
            {
                throw VimFaultException.ManagedObjectNotFound(type, value);
            }
            return mo;
        }

        /// <summary>
        /// The object the service content names under that field, e.g. "sessionManager".
        /// </summary>
        public ManagedObject ByField(string field)
        {
            string[] reference = s_serviceContentReferences.First(r => r[0] == field);
            return m_objects[reference[2]];
        }

        public XElement About(string name)
        {
            return Vim.Data(name, "AboutInfo",
                Vim.Field("name", "VMware VirtualCenter"),
                Vim.Field("fullName", "VMware vCenter Server " + Version + " build-" + Build + " (stand-in)"),
                Vim.Field("vendor", "VMware, Inc."),
                Vim.Field("version", Version),
                Vim.Field("build", Build),
                Vim.Field("localeVersion", "INTL"),
                Vim.Field("localeBuild", "000"),
                Vim.Field("osType", "linux-x64"),
                Vim.Field("productLineId", "vpx"),
                Vim.Field("apiType", "VirtualCenter"),
                Vim.Field("apiVersion", ApiVersion),
                Vim.Field("instanceUuid", InstanceUuid),
                Vim.Field("licenseProductName", "VMware VirtualCenter Server"),
                Vim.Field("licenseProductVersion", "7.0"));
        }

        public XElement ServiceContent(string name)
        {
            var content = new List<XElement>();
            foreach (string[] reference in s_serviceContentReferences)
            {
                content.Add(Vim.MoRef(reference[0], reference[1], reference[2]));
                if (reference[0] == "viewManager")
                {
                    content.Add(About("about"));
                }
            }
            return Vim.Data(name, "ServiceContent", content);
        }

        /// <summary>
        /// The registered extension of that key, or null.
        /// </summary>
        public XElement FindExtension(string key)
        {
            return Extensions.FirstOrDefault(e => Vim.ChildText(e, "key") == key);
        }
    }
}
