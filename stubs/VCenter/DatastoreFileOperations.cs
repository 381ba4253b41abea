// Stand-in for a vCenter server: the files on its datastores, an in-memory tree per datastore. The datastore browser
// (SearchDatastore_Task, SearchDatastoreSubFolders_Task, DeleteFile), the file manager (MakeDirectory,
// MoveDatastoreFile_Task, CopyDatastoreFile_Task, DeleteDatastoreFile_Task), the virtual disk manager
// (MoveVirtualDisk_Task), the datastore namespace manager (CreateDirectory, DeleteDirectory,
// ConvertNamespacePathToUuidPath), the HTTP file access at /folder/<path>?dcPath=…&dsName=… (GET, PUT) and the free
// space the files leave (RefreshDatastore, RefreshDatastoreStorageInfo).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace VCenterStandIn
{
    /// <summary>
    /// A file or folder on a datastore. A top-level folder made by the namespace manager is named by an object id
    /// and carries the display name as its friendly name.
    /// </summary>
    internal class DatastoreEntry
    {
        public bool IsDirectory;
        public byte[] Content = new byte[0];
        public DateTime Modification = DateTime.UtcNow;
        public string FriendlyName;
    }

    /// <summary>
    /// A datastore of the inventory: its object, name, datacenter, URL (ds:///vmfs/volumes/…/) and its files by
    /// path relative to its root ("" is the root, "a/b.vmdk" a file in folder a).
    /// </summary>
    internal class DatastoreFiles
    {
        public ManagedObject Mo;
        public ManagedObject Browser;
        public string Name;
        public string Datacenter;
        public string Url;
        public bool Vsan;

        /// <summary>
        /// The free space the inventory gives the datastore, before any file of the stand-in's; null when it gives none.
        /// </summary>
        public long? FreeSpaceBeforeFiles;

        public Dictionary<string, DatastoreEntry> Entries = new Dictionary<string, DatastoreEntry> { { "", new DatastoreEntry { IsDirectory = true } } };

        /// <summary>
        /// The path with a first segment that names a top-level folder by its friendly name turned into the
        /// folder's own name (as a vSAN datastore links the friendly name to the object's folder).
        /// </summary>
        public string Resolve(string path)
        {
            string[] segments = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Where(s => s != ".").ToArray();
            if (segments.Length == 0)
            {
                return "";
            }
            if (!Entries.ContainsKey(segments[0]))
            {
                string own = Entries.Where(e => !e.Key.Contains('/') && e.Value.FriendlyName == segments[0]).Select(e => e.Key).FirstOrDefault();
                segments[0] = own ?? segments[0];
            }
            return string.Join("/", segments);
        }

        public IEnumerable<string> Children(string folder)
        {
            return Entries.Keys.Where(k => k.Length > 0 && Parent(k) == folder).OrderBy(k => k, StringComparer.Ordinal);
        }

        public IEnumerable<string> Subtree(string path)
        {
            return Entries.Keys.Where(k => k == path || path.Length == 0 || k.StartsWith(path + "/", StringComparison.Ordinal)).ToList();
        }

        public static string Parent(string path)
        {
            int slash = path.LastIndexOf('/');
            return slash < 0 ? "" : path.Substring(0, slash);
        }

        public static string NameOf(string path)
        {
            return path.Substring(path.LastIndexOf('/') + 1);
        }

        public string DatastorePath(string path)
        {
            return "[" + Name + "] " + path;
        }
    }

    internal static class DatastoreFileOperations
    {
        private static readonly Regex s_datastorePath = new Regex(@"^\[([^\]]*)\]\s*(.*)$");
        private static readonly List<DatastoreFiles> s_datastores = new List<DatastoreFiles>();
        private static VCenterState s_state;

        public static void Register(SoapEndpoint soap, VCenterState state)
        {
            s_state = state;
            XElement inventory = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, InventoryOperations.FileName)).Root;
            foreach (XElement element in inventory.Descendants(Vim.Ns + "Datastore").Where(e => e.Attribute("id") != null))
            {
                ManagedObject mo = state.Get("Datastore", (string)element.Attribute("id"));
                XElement summary = PropertyCollectorOperations.Read(mo, "summary", null);
                var datastore = new DatastoreFiles
                {
                    Mo = mo,
                    Name = (string)element.Attribute("name"),
                    Datacenter = (string)element.Ancestors(Vim.Ns + "Datacenter").First().Attribute("name"),
                    Url = Vim.ChildText(summary, "url") ?? "ds:///vmfs/volumes/" + mo.Value + "/",
                    Vsan = Vim.ChildText(summary, "type") == "vsan",
                    FreeSpaceBeforeFiles = (long?)Vim.Child(summary, "freeSpace"),
                    Browser = state.Add(new ManagedObject("HostDatastoreBrowser", "datastoreBrowser-" + mo.Value)),
                };
                datastore.Browser.Properties["datastore"] = session => Vim.ArrayOf("val", "ManagedObjectReference", new[] { Vim.MoRef("ManagedObjectReference", mo) });
                mo.Properties["browser"] = session => TypedMoRef(datastore.Browser);
                if (mo.Properties["capability"](null) == null)
                {
                    mo.Properties["capability"] = session => Vim.Data("val", "DatastoreCapability",
                        Vim.Field("directoryHierarchySupported", true), Vim.Field("rawDiskMappingsSupported", !datastore.Vsan),
                        Vim.Field("perFileThinProvisioningSupported", true), Vim.Field("storageIORMSupported", !datastore.Vsan),
                        Vim.Field("nativeSnapshotSupported", false), Vim.Field("topLevelDirectoryCreateSupported", !datastore.Vsan),
                        Vim.Field("seSparseSupported", true));
                }
                s_datastores.Add(datastore);
            }

            soap.Add("SearchDatastore_Task", call => RunTask(call, Of(call.This), () => Search(call, false)));
            soap.Add("SearchDatastoreSubFolders_Task", call => RunTask(call, Of(call.This), () => Search(call, true)));
            soap.Add("DeleteFile", call =>
            {
                DatastoreFiles datastore;
                string path = Find(call.ArgText("datastorePath"), null, out datastore, true);
                foreach (string file in new[] { path }.Concat(Extents(datastore, path)).Where(datastore.Entries.ContainsKey).ToList())
                {
                    Delete(datastore, file);
                }
                return null;
            });

            soap.Add("MakeDirectory", call =>
            {
                DatastoreFiles datastore;
                string path = Find(call.ArgText("name"), call.Arg("datacenter"), out datastore, false);
                MakeDirectory(datastore, path, call.ArgText("createParentDirectories") == "true");
                return null;
            });
            soap.Add("MoveDatastoreFile_Task", call => RunTask(call, null, () => Transfer(call, "sourceName", "destinationName", true, false)));
            soap.Add("CopyDatastoreFile_Task", call => RunTask(call, null, () => Transfer(call, "sourceName", "destinationName", false, false)));
            soap.Add("MoveVirtualDisk_Task", call => RunTask(call, null, () => Transfer(call, "sourceName", "destName", true, true)));
            soap.Add("DeleteDatastoreFile_Task", call => RunTask(call, null, () =>
            {
                DatastoreFiles datastore;
                string path = Find(call.ArgText("name"), call.Arg("datacenter"), out datastore, true);
                Delete(datastore, path);
                return null;
            }));

            Func<SoapCall, IEnumerable<XElement>> refresh = call =>
            {
                DatastoreFiles datastore = s_datastores.First(d => d.Mo == call.This);
                XElement freeSpace = Vim.Child(PropertyCollectorOperations.Read(datastore.Mo, "summary", null), "freeSpace");
                // Free space is not measured on storage, as the server does. It is the inventory's
                // figure less the content length of every entry this stub holds. For example,
                // 1000000 free with a 100-byte descriptor and a 2048-byte extent gives 997852.
                freeSpace?.SetValue(datastore.FreeSpaceBeforeFiles.Value - datastore.Entries.Values.Sum(e => (long)e.Content.Length));
                return null;
            };
            soap.Add("RefreshDatastore", refresh);
            soap.Add("RefreshDatastoreStorageInfo", refresh);

            soap.Add("CreateDirectory", call =>
            {
                string[] reference = Vim.ReadMoRef(call.Arg("datastore"));
                DatastoreFiles datastore = s_datastores.First(d => d.Mo == state.Get("Datastore", reference[1]));
                string displayName = call.ArgText("displayName");
                if (!datastore.Vsan)
                {
                    throw FileFault("CannotCreateFile", datastore.DatastorePath(displayName), "Cannot create {0}: the datastore makes its top-level folders itself");
                }
                if (datastore.Entries.Any(e => !e.Key.Contains('/') && e.Key.Length > 0 && (e.Key == displayName || e.Value.FriendlyName == displayName)))
                {
                    throw FileFault("FileAlreadyExists", datastore.DatastorePath(displayName), "Cannot complete the operation because the file or folder {0} already exists");
                }
                string objectId = Guid.NewGuid().ToString();
                datastore.Entries[objectId] = new DatastoreEntry { IsDirectory = true, FriendlyName = displayName };
                return new[] { Vim.Field("returnval", UuidUrl(datastore).Substring("ds://".Length) + objectId) };
            });
            soap.Add("DeleteDirectory", call =>
            {
                DatastoreFiles datastore;
                string path = FindByUrl(call.ArgText("datastorePath"), out datastore, false);
                if (path.Length == 0 || path.Contains('/'))
                {
                    throw FileFault("FileNotFound", call.ArgText("datastorePath"), "File {0} is not a top-level directory");
                }
                Delete(datastore, path);
                return null;
            });
            soap.Add("ConvertNamespacePathToUuidPath", call =>
            {
                DatastoreFiles datastore;
                string path = FindByUrl(call.ArgText("namespaceUrl"), out datastore, true);
                return new[] { Vim.Field("returnval", UuidUrl(datastore) + path) };
            });
        }

        /// <summary>
        /// GET reads a file, PUT writes one (its folder must be there) at /folder/&lt;path&gt;?dcPath=&lt;datacenter&gt;&amp;dsName=&lt;datastore&gt;,
        /// names URL-encoded twice; the caller's vmware_soap_session cookie must be a logged-in session.
        /// </summary>
        public static HttpResponse HandleFolder(HttpRequest request)
        {
            lock (s_state.SyncRoot)
            {
                // Only the vmware_soap_session cookie of a logged-in session is accepted here. The
                // server's /folder address also accepts HTTP basic authentication with a user name
                // and password, and this stub answers such a request with 401.
                string cookie = request.GetCookie("vmware_soap_session");
                if (cookie == null || !s_state.Sessions.ContainsKey(cookie))
                {
                    Console.WriteLine("{0} {1}: not authenticated", request.Method, request.Path);
                    return HttpResponse.Text(401, "Unauthorized", "Log in first.");
                }
                Dictionary<string, string> query = request.Query.Split('&').Select(p => p.Split(new[] { '=' }, 2)).Where(p => p.Length == 2)
                    .ToDictionary(p => p[0], p => Decode(Decode(p[1])));
                string dcPath, dsName;
                query.TryGetValue("dcPath", out dcPath);
                query.TryGetValue("dsName", out dsName);
                DatastoreFiles datastore = s_datastores.FirstOrDefault(d => d.Name == dsName && dcPath != null && dcPath.Split('/').Last() == d.Datacenter);
                string path = datastore?.Resolve(request.Path.Substring("/folder".Length));
                Console.WriteLine("{0:HH:mm:ss.fff} {1} {2} on [{3}] in {4}", DateTime.UtcNow, request.Method, path, dsName, dcPath);
                DatastoreEntry entry;
                if (datastore == null || path.Length == 0)
                {
                    return HttpResponse.Text(404, "Not Found", "No datastore " + dsName + " in datacenter " + dcPath);
                }
                if (request.Method == "GET")
                {
                    // A GET of a folder gives 404 in this stub, as does a GET of the bare /folder
                    // address (turned away just above). The server answers both with an HTML page
                    // listing what the folder holds.
                    if (!datastore.Entries.TryGetValue(path, out entry) || entry.IsDirectory)
                    {
                        return HttpResponse.Text(404, "Not Found", "No file " + datastore.DatastorePath(path));
                    }
                    var response = new HttpResponse { Body = entry.Content };
                    response.AddHeader("Content-Type", "application/octet-stream");
                    return response;
                }
                if (request.Method == "PUT")
                {
                    DatastoreEntry parent;
                    if (!datastore.Entries.TryGetValue(DatastoreFiles.Parent(path), out parent) || !parent.IsDirectory
                        || (datastore.Entries.TryGetValue(path, out entry) && entry.IsDirectory))
                    {
                        return HttpResponse.Text(404, "Not Found", "No folder for " + datastore.DatastorePath(path));
                    }
                    bool created = !datastore.Entries.ContainsKey(path);
                    datastore.Entries[path] = new DatastoreEntry { Content = request.Body };
                    return created ? HttpResponse.Text(201, "Created", "") : HttpResponse.Text(200, "OK", "");
                }
                return HttpResponse.Text(405, "Method Not Allowed", "GET or PUT a file.");
            }
        }

        /// <summary>
        /// A task on the datastore (or the datacenter the call names) that runs the operation at once and ends with
        /// its result, or in error with the fault it throws.
        /// </summary>
        private static IEnumerable<XElement> RunTask(SoapCall call, DatastoreFiles datastore, Func<XElement> operation)
        {
            string[] datacenter = Vim.ReadMoRef(call.Arg("sourceDatacenter") ?? call.Arg("datacenter"));
            ManagedObject entity = datastore != null ? datastore.Mo : datacenter != null ? s_state.Get("Datacenter", datacenter[1]) : call.This;
            return VmLifecycleOperations.RunTask(s_state, entity, call.This.Type + "." + call.Operation.Replace("_Task", ""), operation);
        }

        /// <summary>
        /// Writes a file at "[name] path" (of the first datastore of that name), making its folders.
        /// </summary>
        internal static void WriteFile(string datastorePath, byte[] content)
        {
            DatastoreFiles datastore;
            string path = Find(datastorePath, null, out datastore, false);
            for (string folder = DatastoreFiles.Parent(path); folder.Length > 0 && !datastore.Entries.ContainsKey(folder); folder = DatastoreFiles.Parent(folder))
            {
                datastore.Entries[folder] = new DatastoreEntry { IsDirectory = true };
            }
            datastore.Entries[path] = new DatastoreEntry { Content = content };
        }

        /// <summary>
        /// The bytes of the virtual disk at "[name] path": the extents its descriptor names, one after another, else the
        /// file's own bytes (a disk written whole, as an import writes it); none while the file is not there.
        /// </summary>
        internal static byte[] DiskData(string datastorePath)
        {
            DatastoreFiles datastore;
            string path = Find(datastorePath, null, out datastore, false);
            DatastoreEntry entry;
            if (!datastore.Entries.TryGetValue(path, out entry) || entry.IsDirectory)
            {
                return new byte[0];
            }
            List<string> extents = Extents(datastore, path).ToList();
            return extents.Count == 0 ? entry.Content : extents.Where(datastore.Entries.ContainsKey).SelectMany(e => datastore.Entries[e].Content).ToArray();
        }

        private static DatastoreFiles Of(ManagedObject browser)
        {
            return s_datastores.First(d => d.Browser == browser);
        }

        /// <summary>
        /// The datastore and path of "[name] path" (the datastore in the datacenter given, if one is). With
        /// <paramref name="mustExist"/> a missing file or folder is a FileNotFound fault.
        /// </summary>
        private static string Find(string datastorePath, XElement datacenterRef, out DatastoreFiles datastore, bool mustExist)
        {
            Match match = s_datastorePath.Match(datastorePath ?? "");
            string[] datacenter = Vim.ReadMoRef(datacenterRef);
            string datacenterName = datacenter == null ? null : PropertyCollectorOperations.Read(s_state.Get("Datacenter", datacenter[1]), "name", null).Value;
            datastore = match.Success ? s_datastores.FirstOrDefault(d => d.Name == match.Groups[1].Value && (datacenterName == null || d.Datacenter == datacenterName)) : null;
            if (datastore == null)
            {
                throw new VimFaultException("InvalidDatastorePath", "Invalid datastore path '" + datastorePath + "'.", Vim.Field("datastore", match.Groups[1].Value), Vim.Field("datastorePath", datastorePath));
            }
            string path = datastore.Resolve(match.Groups[2].Value);
            if (mustExist && !datastore.Entries.ContainsKey(path))
            {
                throw FileFault("FileNotFound", datastorePath, "File {0} was not found");
            }
            return path;
        }

        /// <summary>
        /// The datastore and path of a namespace URL or path: ds:///vmfs/volumes/&lt;datastore&gt;/&lt;folder&gt;/…,
        /// /vmfs/volumes/…/… or "[name] path"; the datastore part may be its id or its name. A path that is not
        /// there (with <paramref name="topLevelOnly"/>: whose top-level folder is not there) is a FileNotFound fault.
        /// </summary>
        private static string FindByUrl(string url, out DatastoreFiles datastore, bool topLevelOnly)
        {
            if (s_datastorePath.IsMatch(url ?? ""))
            {
                return Find(url, null, out datastore, !topLevelOnly);
            }
            string rest = (url ?? "").StartsWith("ds://", StringComparison.Ordinal) ? url.Substring("ds://".Length) : url ?? "";
            datastore = s_datastores.FirstOrDefault(d => rest.StartsWith(d.Url.Substring("ds://".Length), StringComparison.Ordinal)
                || rest.StartsWith("/vmfs/volumes/" + d.Name + "/", StringComparison.Ordinal));
            if (datastore == null)
            {
                throw FileFault("FileNotFound", url, "File {0} was not found");
            }
            string path = datastore.Resolve(rest.StartsWith("/vmfs/volumes/" + datastore.Name + "/", StringComparison.Ordinal)
                ? rest.Substring(("/vmfs/volumes/" + datastore.Name + "/").Length) : rest.Substring(datastore.Url.Length - "ds://".Length));
            if (!datastore.Entries.ContainsKey(topLevelOnly ? path.Split('/')[0] : path))
            {
                throw FileFault("FileNotFound", url, "File {0} was not found");
            }
            return path;
        }

        /// <summary>
        /// The datastore's URL by its id (ds:///vmfs/volumes/&lt;uuid&gt;/).
        /// </summary>
        private static string UuidUrl(DatastoreFiles datastore)
        {
            return datastore.Url.EndsWith("/", StringComparison.Ordinal) ? datastore.Url : datastore.Url + "/";
        }

        private static VimFaultException FileFault(string faultType, string file, string message)
        {
            return new VimFaultException(faultType, string.Format(message, file), Vim.Field("file", file));
        }

        private static void MakeDirectory(DatastoreFiles datastore, string path, bool createParents)
        {
            if (datastore.Entries.ContainsKey(path))
            {
                throw FileFault("FileAlreadyExists", datastore.DatastorePath(path), "Cannot complete the operation because the file or folder {0} already exists");
            }
            string parent = DatastoreFiles.Parent(path);
            if (datastore.Vsan && parent.Length == 0)
            {
                throw FileFault("CannotCreateFile", datastore.DatastorePath(path), "Cannot create {0}: top-level folders of a vSAN datastore are made by the namespace manager");
            }
            DatastoreEntry parentEntry;
            if (!datastore.Entries.TryGetValue(parent, out parentEntry))
            {
                if (!createParents)
                {
                    throw FileFault("FileNotFound", datastore.DatastorePath(parent), "File {0} was not found");
                }
                MakeDirectory(datastore, parent, true);
            }
            else if (!parentEntry.IsDirectory)
            {
                throw FileFault("FileAlreadyExists", datastore.DatastorePath(parent), "{0} is a file, not a folder");
            }
            datastore.Entries[path] = new DatastoreEntry { IsDirectory = true };
        }

        private static void Delete(DatastoreFiles datastore, string path)
        {
            if (path.Length == 0)
            {
                throw new VimFaultException("CannotDeleteFile", "Cannot delete the root of " + datastore.Name, Vim.Field("file", datastore.DatastorePath("")));
            }
            foreach (string key in datastore.Subtree(path))
            {
                datastore.Entries.Remove(key);
            }
        }

        /// <summary>
        /// Moves or copies a file or folder (with what it holds) to another path, on the same or another datastore.
        /// A virtual disk moves with its extent files, renamed after the new descriptor, which then names them.
        /// The target's folder must be there; an existing target is replaced only with force.
        /// </summary>
        private static XElement Transfer(SoapCall call, string sourceArg, string targetArg, bool move, bool virtualDisk)
        {
            DatastoreFiles source, target;
            string sourcePath = Find(call.ArgText(sourceArg), call.Arg("sourceDatacenter"), out source, true);
            string targetPath = Find(call.ArgText(targetArg), call.Arg("destinationDatacenter") ?? call.Arg("destDatacenter"), out target, false);
            bool force = call.ArgText("force") == "true";
            DatastoreEntry targetParent;
            if (!target.Entries.TryGetValue(DatastoreFiles.Parent(targetPath), out targetParent) || !targetParent.IsDirectory)
            {
                throw FileFault("FileNotFound", target.DatastorePath(DatastoreFiles.Parent(targetPath)), "File {0} was not found");
            }
            if (source == target && (targetPath == sourcePath || targetPath.StartsWith(sourcePath + "/", StringComparison.Ordinal)))
            {
                throw FileFault("FileAlreadyExists", target.DatastorePath(targetPath), "Cannot move or copy a file or folder onto itself: {0}");
            }

            var renames = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>(sourcePath, targetPath) };
            if (virtualDisk)
            {
                if (!sourcePath.EndsWith(".vmdk", StringComparison.Ordinal) || source.Entries[sourcePath].IsDirectory)
                {
                    throw FileFault("FileNotFound", source.DatastorePath(sourcePath), "{0} is not a virtual disk");
                }
                string sourceBase = DatastoreFiles.NameOf(sourcePath).Substring(0, DatastoreFiles.NameOf(sourcePath).Length - ".vmdk".Length);
                string targetBase = DatastoreFiles.NameOf(targetPath).Substring(0, Math.Max(DatastoreFiles.NameOf(targetPath).Length - ".vmdk".Length, 0));
                foreach (string extent in Extents(source, sourcePath).Where(source.Entries.ContainsKey))
                {
                    string name = DatastoreFiles.NameOf(extent);
                    string renamed = name.StartsWith(sourceBase, StringComparison.Ordinal) ? targetBase + name.Substring(sourceBase.Length) : name;
                    renames.Add(new KeyValuePair<string, string>(extent, JoinPath(DatastoreFiles.Parent(targetPath), renamed)));
                }
            }
            foreach (var rename in renames.Where(r => target.Entries.ContainsKey(r.Value)))
            {
                if (!force)
                {
                    throw FileFault("FileAlreadyExists", target.DatastorePath(rename.Value), "Cannot complete the operation because the file or folder {0} already exists");
                }
                Delete(target, rename.Value);
            }

            foreach (var rename in renames)
            {
                var moved = source.Subtree(rename.Key).ToDictionary(k => rename.Value + k.Substring(rename.Key.Length), k => source.Entries[k]);
                if (move)
                {
                    Delete(source, rename.Key);
                }
                foreach (var entry in moved)
                {
                    target.Entries[entry.Key] = move ? entry.Value : new DatastoreEntry { IsDirectory = entry.Value.IsDirectory, Content = entry.Value.Content };
                }
            }
            if (virtualDisk)
            {
                string descriptor = Encoding.UTF8.GetString(target.Entries[targetPath].Content);
                foreach (var rename in renames.Skip(1))
                {
                    descriptor = descriptor.Replace("\"" + DatastoreFiles.NameOf(rename.Key) + "\"", "\"" + DatastoreFiles.NameOf(rename.Value) + "\"");
                }
                target.Entries[targetPath].Content = Encoding.UTF8.GetBytes(descriptor);
            }
            return null;
        }

        private static string JoinPath(string folder, string name)
        {
            return folder.Length == 0 ? name : folder + "/" + name;
        }

        /// <summary>
        /// The extent files a virtual disk descriptor names (lines such as RW 2048 VMFS "disk-flat.vmdk"), beside it.
        /// </summary>
        private static IEnumerable<string> Extents(DatastoreFiles datastore, string descriptorPath)
        {
            DatastoreEntry entry;
            if (!descriptorPath.EndsWith(".vmdk", StringComparison.Ordinal) || !datastore.Entries.TryGetValue(descriptorPath, out entry) || entry.IsDirectory)
            {
                return Enumerable.Empty<string>();
            }
            return Regex.Matches(Encoding.UTF8.GetString(entry.Content), "^(?:RW|RDONLY|NOACCESS)\\s+\\d+\\s+\\w+\\s+\"([^\"]+)\"", RegexOptions.Multiline)
                .Cast<Match>().Select(m => JoinPath(DatastoreFiles.Parent(descriptorPath), m.Groups[1].Value)).ToList();
        }

        /// <summary>
        /// The capacity of a virtual disk in KB: the sectors its descriptor's extent lines give.
        /// </summary>
        private static long CapacityKb(DatastoreEntry descriptor)
        {
            return Regex.Matches(Encoding.UTF8.GetString(descriptor.Content), "^(?:RW|RDONLY|NOACCESS)\\s+(\\d+)", RegexOptions.Multiline)
                .Cast<Match>().Sum(m => long.Parse(m.Groups[1].Value)) * 512 / 1024;
        }

        /// <summary>
        /// A virtual disk is a .vmdk descriptor, not one of its extent or change-tracking files.
        /// </summary>
        private static bool IsVirtualDisk(string path, DatastoreEntry entry)
        {
            return !entry.IsDirectory && path.EndsWith(".vmdk", StringComparison.Ordinal)
                && !new[] { "-flat.vmdk", "-delta.vmdk", "-ctk.vmdk", "-sesparse.vmdk", "-rdm.vmdk", "-rdmp.vmdk" }.Any(s => path.EndsWith(s, StringComparison.Ordinal));
        }

        /// <summary>
        /// The entries of the folder (and with <paramref name="subFolders"/> of every folder below it, one result
        /// each) that the spec's match patterns and queries take, with the details it asks for. A missing folder is
        /// a FileNotFound fault.
        /// </summary>
        private static XElement Search(SoapCall call, bool subFolders)
        {
            DatastoreFiles datastore = Of(call.This);
            string datastorePath = call.ArgText("datastorePath");
            Match match = s_datastorePath.Match(datastorePath ?? "");
            string folder = match.Success && match.Groups[1].Value == datastore.Name ? datastore.Resolve(match.Groups[2].Value) : null;
            DatastoreEntry folderEntry;
            if (folder == null || !datastore.Entries.TryGetValue(folder, out folderEntry) || !folderEntry.IsDirectory)
            {
                throw FileFault("FileNotFound", datastorePath, "File {0} was not found");
            }

            XElement spec = call.Arg("searchSpec");
            XElement details = Vim.Child(spec, "details");
            Func<string, bool> detail = name => Vim.ChildText(details, name) == "true";
            bool caseInsensitive = Vim.ChildText(spec, "searchCaseInsensitive") == "true";
            List<Regex> patterns = Vim.Children(spec, "matchPattern").Select(p => new Regex("^" + Regex.Escape(p.Value).Replace("\\*", ".*").Replace("\\?", ".") + "$",
                caseInsensitive ? RegexOptions.IgnoreCase : RegexOptions.None)).ToList();
            List<XElement> queries = Vim.Children(spec, "query").ToList();

            var results = new List<XElement>();
            foreach (string searched in subFolders ? datastore.Subtree(folder).Where(k => datastore.Entries[k].IsDirectory).OrderBy(k => k, StringComparer.Ordinal) : new[] { folder }.AsEnumerable())
            {
                var files = new List<XElement>();
                foreach (string path in datastore.Children(searched))
                {
                    DatastoreEntry entry = datastore.Entries[path];
                    string name = DatastoreFiles.NameOf(path);
                    if (patterns.Count > 0 && !patterns.Any(p => p.IsMatch(name) || (entry.FriendlyName != null && p.IsMatch(entry.FriendlyName))))
                    {
                        continue;
                    }
                    XElement query = queries.FirstOrDefault(q => QueryTakes(q, path, entry));
                    if (queries.Count > 0 && query == null)
                    {
                        continue;
                    }
                    string queryType = query == null ? "FileQuery" : TypeName(query);
                    string type = !detail("fileType") ? "FileInfo" : queryType == "FolderFileQuery" ? "FolderFileInfo" : queryType == "VmDiskFileQuery" ? "VmDiskFileInfo"
                        : entry.IsDirectory ? "FolderFileInfo" : IsVirtualDisk(path, entry) ? "VmDiskFileInfo" : "FileInfo";
                    long size = entry.Content.Length + Extents(datastore, path).Where(datastore.Entries.ContainsKey).Sum(e => (long)datastore.Entries[e].Content.Length);
                    bool capacity = type == "VmDiskFileInfo" && Vim.ChildText(Vim.Child(query, "details"), "capacityKb") == "true";
                    files.Add(Vim.Data("file", type,
                        Vim.Field("path", name),
                        Vim.Field("friendlyName", entry.FriendlyName ?? name),
                        detail("fileSize") ? Vim.Field("fileSize", size) : null,
                        detail("modification") ? Vim.Field("modification", entry.Modification) : null,
                        detail("fileOwner") ? Vim.Field("owner", "root") : null,
                        capacity ? Vim.Field("capacityKb", CapacityKb(entry)) : null));
                }
                results.Add(Vim.Data("HostDatastoreBrowserSearchResults", "HostDatastoreBrowserSearchResults",
                    Vim.MoRef("datastore", datastore.Mo),
                    Vim.Field("folderPath", datastore.DatastorePath(searched.Length == 0 ? "" : searched + "/")),
                    files));
            }
            return subFolders ? Vim.ArrayOf("result", "HostDatastoreBrowserSearchResults", results) : results[0];
        }

        /// <summary>
        /// FolderFileQuery takes folders, VmDiskFileQuery virtual disks, any other query every entry.
        /// </summary>
        private static bool QueryTakes(XElement query, string path, DatastoreEntry entry)
        {
            switch (TypeName(query))
            {
                case "FolderFileQuery":
                    return entry.IsDirectory;
                case "VmDiskFileQuery":
                    return IsVirtualDisk(path, entry);
                default:
                    return true;
            }
        }

        private static string TypeName(XElement element)
        {
            string type = (string)element.Attribute(Vim.XsiType) ?? element.Name.LocalName;
            return type.Substring(type.IndexOf(':') + 1);
        }

        private static XElement TypedMoRef(ManagedObject mo)
        {
            XElement value = Vim.MoRef("val", mo);
            value.Add(new XAttribute(Vim.XsiType, "ManagedObjectReference"));
            return value;
        }

        private static string Decode(string value)
        {
            return Uri.UnescapeDataString(value.Replace('+', ' '));
        }
    }
}
