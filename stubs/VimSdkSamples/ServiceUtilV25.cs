// Stand-in for ServiceUtilV25 of VMware's vSphere SDK samples (AppUtil): log in and out, read
// properties through the property collector, walk the inventory, wait for tasks. Written from the
// callers in src/VCenterConnectionLayer; every answer comes from the server's replies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using Ixdavan.Infra.Communication.ServicePoint;
using VCenterConnectionLayer;

namespace Vim25Api
{
    public class ServiceUtilV25
    {
        private const int c_taskPollIntervalInMilliseconds = 500;

        /// <summary>
        /// The subtype kept for a requested base type, as the property collector answers a spec's type with its
        /// subtypes: a cluster is a compute resource. The other vim25 subtypes (VirtualApp, StoragePod,
        /// DistributedVirtualPortgroup, OpaqueNetwork, VmwareDistributedVirtualSwitch) the callers ask for by their own
        /// names and read with fields of their own (an opaque network's summary), so a request for the base type
        /// keeps them out.
        /// </summary>
        private static readonly Dictionary<string, string> s_baseTypes = new Dictionary<string, string>
        {
            { "ClusterComputeResource", "ComputeResource" },
        };

        private readonly SvcConnectionV25 m_connection;

        public ServiceUtilV25(string url, SvcConnectionV25 connection)
        {
            Url = url;
            m_connection = connection;
        }

        public string Url { get; private set; }

        /// <summary>
        /// Connects and logs in; the session cookie stays in the client's cookie container.
        /// </summary>
        public void ClientConnect(string userName, string password)
        {
            CreateService(new CookieContainer());
            m_connection.Service.Login(m_connection.ServiceContent.sessionManager, userName, password, null);
        }

        /// <summary>
        /// Joins the session of an existing login by its cookie.
        /// </summary>
        public void ClientConnect(Cookie cookie)
        {
            var cookies = new CookieContainer();
            cookies.Add(new Uri(Url), new Cookie(cookie.Name, cookie.Value, "/", new Uri(Url).Host));
            CreateService(cookies);
        }

        public void ClientDisconnect()
        {
            VimService service = m_connection.Service;
            if (service == null)
            {
                return;
            }

            try
            {
                service.Logout(m_connection.ServiceContent.sessionManager);
            }
            finally
            {
                service.Dispose();
                m_connection.Service = null;
                m_connection.ServiceContent = null;
            }
        }

        private void CreateService(CookieContainer cookies)
        {
            CertificatesTrustManager.IgnoreCertificateProblemsOnHost(new Uri(Url).Host);
            var service = new VimService { Url = Url, CookieContainer = cookies };
            m_connection.Service = service;
            m_connection.ServiceContent = service.RetrieveServiceContent(m_connection.ServiceRef);
        }

        /// <summary>
        /// The value of one property of an object, or null when the object does not have it set.
        /// </summary>
        public object GetDynamicProperty(ManagedObjectReference mor, string propertyName, ManagedObjectReference propertyCollector = null)
        {
            ObjectContent[] contents = RetrieveProperties(propertyCollector, new[] { mor }, mor.type, new[] { propertyName });
            return FindProperty(contents == null ? null : contents.FirstOrDefault(), propertyName);
        }

        public ManagedObjectReference GetMoRefProp(ManagedObjectReference mor, string propertyName)
        {
            return (ManagedObjectReference)GetDynamicProperty(mor, propertyName);
        }

        /// <summary>
        /// The named properties of an object by name; a property the server did not return is left out.
        /// </summary>
        public Dictionary<string, object> GetDynamicProperties(ManagedObjectReference mor, string[] properties)
        {
            var result = new Dictionary<string, object>();
            ObjectContent[] contents = RetrieveProperties(null, new[] { mor }, mor.type, properties);
            foreach (ObjectContent content in contents ?? new ObjectContent[0])
            {
                foreach (DynamicProperty property in content.propSet ?? new DynamicProperty[0])
                {
                    result[property.name] = property.val;
                }
            }
            return result;
        }

        public ObjectContent[] GetObjectProperties(ManagedObjectReference propertyCollector, ManagedObjectReference mor, string[] properties)
        {
            return RetrieveProperties(propertyCollector, new[] { mor }, mor.type, properties);
        }

        /// <summary>
        /// One property of many objects of one type, in the order of the objects given. An object
        /// the server returned no value for is left out when skipMissing is set, else it gives
        /// default(T).
        /// </summary>
        public IEnumerable<T> GetDynamicPropertyForMultipleObjects<T>(IEnumerable<ManagedObjectReference> mors, string propertyName, bool skipMissing)
        {
            List<ManagedObjectReference> objects = mors.ToList();
            if (objects.Count == 0)
            {
                return new List<T>();
            }

            ObjectContent[] contents = RetrieveProperties(null, objects, objects[0].type, new[] { propertyName }) ?? new ObjectContent[0];
            var values = new Dictionary<string, object>();
            foreach (ObjectContent content in contents)
            {
                object value = FindProperty(content, propertyName);
                if (value != null)
                {
                    values[content.obj.type + ":" + content.obj.Value] = value;
                }
            }

            var result = new List<T>();
            foreach (ManagedObjectReference mor in objects)
            {
                object value;
                if (values.TryGetValue(mor.type + ":" + mor.Value, out value))
                {
                    result.Add((T)value);
                }
                else if (!skipMissing)
                {
                    result.Add(default(T));
                }
            }
            return result;
        }

        public List<T> GetDynamicPropertyForMultipleObjectsAsList<T>(IEnumerable<ManagedObjectReference> mors, string propertyName, bool skipMissing)
        {
            return GetDynamicPropertyForMultipleObjects<T>(mors, propertyName, skipMissing).ToList();
        }

        /// <summary>
        /// The first object of the type under root whose name is the one given, or null.
        /// </summary>
        public ManagedObjectReference GetDecendentMoRef(ManagedObjectReference root, string type, string name)
        {
            foreach (object[] row in GetDecendentMoRefsForMultipleTypes(root, new Dictionary<string, string[]> { { type, new[] { "name" } } }, TraversalFlags.FullTraversal))
            {
                if ((string)row[1] == name)
                {
                    return (ManagedObjectReference)row[0];
                }
            }
            return null;
        }

        /// <summary>
        /// The objects of the type under root, each as an object[] holding only its reference (the rows of
        /// GetDecendentMoRefsForMultipleTypes with no fields).
        /// </summary>
        public ArrayList GetDecendentMoRefs(ManagedObjectReference root, string type)
        {
            return GetDecendentMoRefsForMultipleTypes(root, new Dictionary<string, string[]> { { type, new string[0] } }, TraversalFlags.FullTraversal);
        }

        /// <summary>
        /// The objects of the given types found from root (the root folder when null), each as an object[] holding the
        /// reference and then the values of that type's fields in the order given (null where unset); a cluster
        /// comes for ComputeResource too, with its fields unless ClusterComputeResource is asked for. NoTraversal
        /// reads root itself; FullTraversal walks the whole inventory under root; FullTraversalWithoutFolders does
        /// not descend into the sub-folders of root.
        /// </summary>
        public ArrayList GetDecendentMoRefsForMultipleTypes(ManagedObjectReference root, Dictionary<string, string[]> typesAndFields, TraversalFlags traversalFlags)
        {
            var objectSpec = new ObjectSpec
            {
                obj = root ?? m_connection.ServiceContent.rootFolder,
                skip = traversalFlags != TraversalFlags.NoTraversal,
                skipSpecified = true,
                selectSet = traversalFlags == TraversalFlags.NoTraversal ? null : BuildInventoryTraversal(traversalFlags == TraversalFlags.FullTraversal)
            };
            var filterSpec = new PropertyFilterSpec
            {
                propSet = typesAndFields.Select(pair => new PropertySpec { type = pair.Key, all = false, allSpecified = true, pathSet = pair.Value }).ToArray(),
                objectSet = new[] { objectSpec }
            };

            ObjectContent[] contents = m_connection.Service.RetrieveProperties(m_connection.ServiceContent.propertyCollector, new[] { filterSpec });
            var result = new ArrayList();
            foreach (ObjectContent content in contents ?? new ObjectContent[0])
            {
                string[] fields;
                string baseType;
                if (!typesAndFields.TryGetValue(content.obj.type, out fields)
                    && !(s_baseTypes.TryGetValue(content.obj.type, out baseType) && typesAndFields.TryGetValue(baseType, out fields)))
                {
                    continue;
                }

                var row = new object[fields.Length + 1];
                row[0] = content.obj;
                for (int i = 0; i < fields.Length; i++)
                {
                    row[i + 1] = FindProperty(content, fields[i]);
                }
                result.Add(row);
            }
            return result;
        }

        /// <summary>
        /// Waits until the task ends. On success the handler (if any) gets the task's result; a
        /// failed task throws VMwareFaultException with the task's fault; a negative timeout waits
        /// without limit, else TimeoutException ends the wait.
        /// </summary>
        public void WaitForTask(ManagedObjectReference task, Action<object> resultHandler, int timeoutInMilliseconds)
        {
            DateTime deadline = DateTime.UtcNow.AddMilliseconds(Math.Max(timeoutInMilliseconds, 0));
            while (true)
            {
                var info = (TaskInfo)GetDynamicProperty(task, "info");
                if (info != null && info.state == TaskInfoState.success)
                {
                    resultHandler?.Invoke(info.result);
                    return;
                }

                if (info != null && info.state == TaskInfoState.error)
                {
                    MethodFault fault = info.error != null ? info.error.fault : null;
                    string message = info.error != null ? info.error.localizedMessage : null;
                    throw new VMwareFaultException(fault, string.Format("Task {0} failed: {1}", task.Value, message));
                }

                if (timeoutInMilliseconds >= 0 && DateTime.UtcNow >= deadline)
                {
                    throw new TimeoutException(string.Format("Task {0} did not end within {1} ms", task.Value, timeoutInMilliseconds));
                }

                Thread.Sleep(c_taskPollIntervalInMilliseconds);
            }
        }

        private ObjectContent[] RetrieveProperties(ManagedObjectReference propertyCollector, IEnumerable<ManagedObjectReference> objects, string type, string[] properties)
        {
            var filterSpec = new PropertyFilterSpec
            {
                propSet = new[] { new PropertySpec { type = type, all = false, allSpecified = true, pathSet = properties } },
                objectSet = objects.Select(mor => new ObjectSpec { obj = mor, skip = false, skipSpecified = true }).ToArray()
            };
            return m_connection.Service.RetrieveProperties(propertyCollector ?? m_connection.ServiceContent.propertyCollector, new[] { filterSpec });
        }

        private static object FindProperty(ObjectContent content, string propertyName)
        {
            if (content == null || content.propSet == null)
            {
                return null;
            }

            DynamicProperty property = content.propSet.FirstOrDefault(p => p.name == propertyName);
            return property != null ? property.val : null;
        }

        /// <summary>
        /// The inventory walk: folders to their children, datacenters to their four folders,
        /// compute resources to their hosts and root pool, pools to their pools and VMs. Without
        /// folders, a folder's children are reported but child folders are not entered.
        /// </summary>
        private static SelectionSpec[] BuildInventoryTraversal(bool intoSubFolders)
        {
            Func<string, SelectionSpec> select = name => new SelectionSpec { name = name };
            var resourcePoolToPool = new TraversalSpec { name = "rpToRp", type = "ResourcePool", path = "resourcePool", skip = false, skipSpecified = true, selectSet = new[] { select("rpToRp"), select("rpToVm") } };
            var resourcePoolToVm = new TraversalSpec { name = "rpToVm", type = "ResourcePool", path = "vm", skip = false, skipSpecified = true };
            var computeResourceToHost = new TraversalSpec { name = "crToH", type = "ComputeResource", path = "host", skip = false, skipSpecified = true };
            var computeResourceToPool = new TraversalSpec { name = "crToRp", type = "ComputeResource", path = "resourcePool", skip = false, skipSpecified = true, selectSet = new[] { select("rpToRp"), select("rpToVm") } };
            Func<string, string, TraversalSpec> datacenterTo = (name, path) => new TraversalSpec { name = name, type = "Datacenter", path = path, skip = false, skipSpecified = true, selectSet = new[] { select("visitFolders") } };
            var folderSelect = new List<SelectionSpec> { select("dcToVmf"), select("dcToHf"), select("dcToDsf"), select("dcToNf"), select("crToH"), select("crToRp"), select("rpToRp"), select("rpToVm") };
            if (intoSubFolders)
            {
                folderSelect.Insert(0, select("visitFolders"));
            }

            var visitFolders = new TraversalSpec { name = "visitFolders", type = "Folder", path = "childEntity", skip = false, skipSpecified = true, selectSet = folderSelect.ToArray() };
            return new SelectionSpec[]
            {
                visitFolders,
                datacenterTo("dcToVmf", "vmFolder"),
                datacenterTo("dcToHf", "hostFolder"),
                datacenterTo("dcToDsf", "datastoreFolder"),
                datacenterTo("dcToNf", "networkFolder"),
                computeResourceToHost,
                computeResourceToPool,
                resourcePoolToPool,
                resourcePoolToVm
            };
        }
    }
}
