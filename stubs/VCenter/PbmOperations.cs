// Stand-in for a vCenter server: its storage policy service (PBM), SOAP 1.1 in urn:pbm at /pbm, in the session of a
// vim25 login (the vmware_soap_session cookie, sent as the vcSessionCookie header or as the cookie): PbmRetrieveServiceContent,
// PbmQueryProfile, PbmRetrieveContent, PbmQueryMatchingHub, PbmCheckCompliance. The storage profiles are the
// <storageProfile id name datastores vms> entries of Inventory.xml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace VCenterStandIn
{
    /// <summary>
    /// A storage profile: its id and name, the datastores that satisfy it, and the VMs it is associated with.
    /// </summary>
    internal class StorageProfile
    {
        public string Id;
        public string Name;
        public string Description;
        public List<string> Datastores;
        public List<string> Vms;
    }

    internal static class PbmOperations
    {
        public static readonly XNamespace Ns = "urn:pbm";

        private static readonly List<StorageProfile> s_profiles = new List<StorageProfile>();
        private static readonly Dictionary<string, Func<VCenterState, XElement, IEnumerable<XElement>>> s_handlers =
            new Dictionary<string, Func<VCenterState, XElement, IEnumerable<XElement>>>();

        public static void Register(VCenterState state)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, InventoryOperations.FileName);
            Func<XElement, string, List<string>> ids = (e, attribute) => ((string)e.Attribute(attribute) ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            foreach (XElement profile in XDocument.Load(path).Root.Elements(Vim.Ns + "storageProfile"))
            {
                s_profiles.Add(new StorageProfile
                {
                    Id = (string)profile.Attribute("id"),
                    Name = (string)profile.Attribute("name"),
                    Description = (string)profile.Attribute("description"),
                    Datastores = ids(profile, "datastores"),
                    Vms = ids(profile, "vms")
                });
            }

            // The about info carries a fixed name and the fixed version "2.0", whereas a real PBM
            // service reports the version of the server it runs on.
            s_handlers["PbmRetrieveServiceContent"] = (s, request) => new[] { new XElement(Ns + "returnval",
                new XElement(Ns + "aboutInfo", new XElement(Ns + "name", "PBM"), new XElement(Ns + "version", "2.0"), new XElement(Ns + "instanceUuid", s.InstanceUuid)),
                MoRef("sessionManager", "PbmSessionManager", "SessionManager"),
                MoRef("capabilityMetadataManager", "PbmCapabilityMetadataManager", "CapabilityMetadataManager"),
                MoRef("profileManager", "PbmProfileProfileManager", "ProfileManager"),
                MoRef("complianceManager", "PbmComplianceManager", "complianceManager"),
                MoRef("placementSolver", "PbmPlacementSolver", "placementSolver")) };
            s_handlers["PbmQueryProfile"] = (s, request) =>
            {
                string resourceType = Text(Child(request, "resourceType"), "resourceType");
                string category = Text(request, "profileCategory");
                bool match = resourceType == "STORAGE" && (category == null || category == "REQUIREMENT");
                return s_profiles.Where(p => match).Select(p => ProfileId("returnval", p)).ToList();
            };
            // Each profile returned gets the current UTC date as its creation time, recomputed on
            // every call, whereas a real server keeps the time the profile was actually created.
            s_handlers["PbmRetrieveContent"] = (s, request) => Children(request, "profileIds").Select(id => Profile(Text(id, "uniqueId"))).Select(p =>
                new XElement(Ns + "returnval", ProfileId("profileId", p), new XElement(Ns + "name", p.Name),
                    new XElement(Ns + "description", p.Description ?? ""), new XElement(Ns + "creationTime", Vim.Text(DateTime.UtcNow.Date)),
                    new XElement(Ns + "createdBy", "Temporary user handle"), new XElement(Ns + "resourceType", new XElement(Ns + "resourceType", "STORAGE")),
                    new XElement(Ns + "profileCategory", "REQUIREMENT"))).ToList();
            // A hub matches here only when its id is listed in the profile's datastores attribute
            // in Inventory.xml, whereas a real server matches hubs by evaluating the profile's
            // rules against the storage's capabilities.
            s_handlers["PbmQueryMatchingHub"] = (s, request) => Hubs(s, request, Profile(Text(Child(request, "profile"), "uniqueId"))).Select(h => Hub("returnval", h)).ToList();
            s_handlers["PbmCheckCompliance"] = (s, request) =>
            {
                string profileId = Text(Child(request, "profile"), "uniqueId");
                return Children(request, "entities").Select(entity => Compliance(s, entity, profileId)).ToList();
            };
        }

        /// <summary>
        /// POST /pbm: one PBM call. A call with no session of the vim25 service gets a NotAuthenticated fault; an
        /// operation the stand-in does not know, NotImplemented.
        /// </summary>
        public static HttpResponse Handle(VCenterState state, HttpRequest http)
        {
            if (http.Method != "POST")
            {
                return HttpResponse.Text(405, "Method Not Allowed", "POST SOAP 1.1 requests to /pbm.");
            }
            XElement answer;
            int status = 200;
            try
            {
                XDocument envelope = XDocument.Parse(Encoding.UTF8.GetString(http.Body));
                XElement request = Vim.Child(envelope.Root, "Body")?.Elements().FirstOrDefault();
                string operation = request?.Name.LocalName;
                string cookie = Vim.ChildText(Vim.Child(Vim.Child(envelope.Root, "Header"), "vcSessionCookie"), "cookie") ?? http.GetCookie("vmware_soap_session");
                Console.WriteLine("{0:HH:mm:ss.fff} pbm {1}", DateTime.UtcNow, operation);
                lock (state.SyncRoot)
                {
                    Func<VCenterState, XElement, IEnumerable<XElement>> handler;
                    if (operation == null || !s_handlers.TryGetValue(operation, out handler))
                    {
                        throw new VimFaultException("NotImplemented", "The operation " + operation + " is not implemented by the PBM stand-in.");
                    }
                    if (cookie == null || !state.Sessions.ContainsKey(cookie.Trim('"')))
                    {
                        throw new VimFaultException("NotAuthenticated", "The session is not authenticated.");
                    }
                    answer = new XElement(Ns + (operation + "Response"), handler(state, request));
                }
            }
            catch (VimFaultException fault)
            {
                Console.WriteLine("  -> pbm fault {0}: {1}", fault.FaultType, fault.Message);
                status = 500;
                answer = new XElement(Vim.SoapEnv + "Fault", new XElement("faultcode", "soapenv:Server"), new XElement("faultstring", fault.Message),
                    new XElement("detail", new XElement(Ns + (fault.FaultType + "Fault"), new XAttribute(Vim.XsiType, fault.FaultType), fault.Fields)));
            }
            catch (Exception e) when (e is System.Xml.XmlException || e is FormatException)
            {
                status = 500;
                answer = new XElement(Vim.SoapEnv + "Fault", new XElement("faultcode", "soapenv:Client"), new XElement("faultstring", e.Message));
            }

            var body = new XElement(Vim.SoapEnv + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soapenv", Vim.SoapEnv.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "xsi", Vim.Xsi.NamespaceName),
                new XAttribute(XNamespace.Xmlns + "xsd", Vim.Xsd.NamespaceName),
                new XAttribute("xmlns", Ns.NamespaceName),
                new XElement(Vim.SoapEnv + "Body", answer));
            var response = new HttpResponse
            {
                Status = status,
                Reason = status == 200 ? "OK" : "Internal Server Error",
                Body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" + body.ToString(SaveOptions.DisableFormatting))
            };
            response.AddHeader("Content-Type", "text/xml; charset=utf-8");
            return response;
        }

        /// <summary>
        /// A VM's compliance with the profile given, else with its associated profiles: compliant when each of its
        /// datastores satisfies the profile, nonCompliant otherwise, notApplicable with no profile.
        /// </summary>
        private static XElement Compliance(VCenterState state, XElement entity, string profileId)
        {
            string vm = Entity(state, entity);
            List<StorageProfile> profiles = profileId != null ? new List<StorageProfile> { Profile(profileId) } : s_profiles.Where(p => p.Vms.Contains(vm)).ToList();
            List<string> datastores = state.Get("VirtualMachine", vm).Properties["datastore"](null).Elements().Select(e => e.Value.Trim()).ToList();
            // Compliance here is only whether each of the VM's datastores is listed for the
            // profile, not an evaluation of the profile's rules against storage capabilities as a
            // real server does.
            List<string> mismatches = profiles.SelectMany(p => datastores.Where(d => !p.Datastores.Contains(d)).Select(d => p.Name + ": " + d)).ToList();
            string status = profiles.Count == 0 ? "notApplicable" : mismatches.Count == 0 ? "compliant" : "nonCompliant";
            return new XElement(Ns + "returnval", new XElement(Ns + "checkTime", Vim.Text(DateTime.UtcNow)), Rename(entity, "entity"),
                profiles.Select(p => ProfileId("profile", p)).FirstOrDefault(), new XElement(Ns + "complianceStatus", status),
                new XElement(Ns + "mismatch", mismatches.Count > 0),
                mismatches.Select(m => new XElement(Ns + "violatedPolicies", new XElement(Ns + "id", new XElement(Ns + "id", m)))));
        }

        /// <summary>
        /// The datastores to search (the hubs given, else every datastore of the inventory) that satisfy the profile (all when null).
        /// </summary>
        private static IEnumerable<string> Hubs(VCenterState state, XElement request, StorageProfile profile)
        {
            List<string> given = Children(request, "hubsToSearch").Select(h => Text(h, "hubId")).ToList();
            IEnumerable<string> all = given.Count > 0 ? given : AllDatastores(state);
            return all.Where(h => profile == null || profile.Datastores.Contains(h));
        }

        private static IEnumerable<string> AllDatastores(VCenterState state)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, InventoryOperations.FileName);
            return XDocument.Load(path).Root.Descendants(Vim.Ns + "Datastore").Select(d => (string)d.Attribute("id")).ToList();
        }

        private static string Entity(VCenterState state, XElement entity)
        {
            string type = Text(entity, "objectType");
            string key = Text(entity, "key");
            // Only virtualMachine entities are accepted; other PBM object types, such as virtual
            // disks, which a real server can check, give an InvalidArgument fault here.
            if (type != "virtualMachine" || key == null)
            {
                throw new VimFaultException("InvalidArgument", "A specified parameter was not correct: entity", Vim.Field("invalidProperty", "entity"));
            }
            state.Get("VirtualMachine", key);
            return key;
        }

        private static StorageProfile Profile(string id)
        {
            return s_profiles.FirstOrDefault(p => p.Id == id)
                ?? throw new VimFaultException("InvalidArgument", "A specified parameter was not correct: profileId " + id, Vim.Field("invalidProperty", "profileId"));
        }

        private static XElement ProfileId(string name, StorageProfile profile)
        {
            return new XElement(Ns + name, new XElement(Ns + "uniqueId", profile.Id));
        }

        private static XElement Hub(string name, string datastore)
        {
            return new XElement(Ns + name, new XElement(Ns + "hubType", "Datastore"), new XElement(Ns + "hubId", datastore));
        }

        private static XElement MoRef(string name, string type, string value)
        {
            return new XElement(Ns + name, new XAttribute("type", type), value);
        }

        private static XElement Child(XElement parent, string name)
        {
            return Vim.Child(parent, name);
        }

        private static IEnumerable<XElement> Children(XElement parent, string name)
        {
            return Vim.Children(parent, name);
        }

        private static string Text(XElement parent, string name)
        {
            return Vim.ChildText(parent, name)?.Trim();
        }

        private static XElement Rename(XElement element, string name)
        {
            return new XElement(Ns + name, element.Elements().Select(e => new XElement(Ns + e.Name.LocalName, e.Value)));
        }
    }
}
