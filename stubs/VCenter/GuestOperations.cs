// Stand-in for a vCenter server: guest operations through VMware Tools. The guest operations manager with its process
// manager (StartProgramInGuest, ListProcessesInGuest) and file manager (InitiateFileTransferToGuest,
// InitiateFileTransferFromGuest, ListFilesInGuest, MoveFileInGuest, DeleteFileInGuest, MakeDirectoryInGuest,
// DeleteDirectoryInGuest) over an in-memory file tree per VM, and the transfer URLs at /guestFile (PUT, GET).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace VCenterStandIn
{
    /// <summary>
    /// A file or directory in a guest.
    /// </summary>
    internal class GuestEntry
    {
        public bool IsDirectory;
        public byte[] Content = new byte[0];
        public DateTime Modification = DateTime.UtcNow;
    }

    /// <summary>
    /// A program started in a guest. The stand-in runs nothing: a process ends as it starts, with exit code 0.
    /// </summary>
    internal class GuestProcess
    {
        public long Pid;
        public string Name;
        public string Owner;
        public string CommandLine;
        public DateTime StartTime;
    }

    /// <summary>
    /// A VM's guest: its files by absolute path ("/" is the root; '\' reads as '/'), its processes, its accounts.
    /// </summary>
    internal class GuestState
    {
        public Dictionary<string, GuestEntry> Entries = new Dictionary<string, GuestEntry>
        {
            { "/", new GuestEntry { IsDirectory = true } },
            { "/tmp", new GuestEntry { IsDirectory = true } },
        };
        public List<GuestProcess> Processes = new List<GuestProcess>();
        public Dictionary<string, string> Accounts = new Dictionary<string, string>();
        public long NextPid = 1000;

        public static string Normalize(string path)
        {
            string normalized = "/" + string.Join("/", (path ?? "").Replace('\\', '/').Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries));
            return normalized;
        }

        public static string Parent(string path)
        {
            int slash = path.LastIndexOf('/');
            return slash <= 0 ? "/" : path.Substring(0, slash);
        }

        public IEnumerable<string> Children(string directory)
        {
            return Entries.Keys.Where(k => k != "/" && Parent(k) == directory).OrderBy(k => k, StringComparer.Ordinal);
        }

        public IEnumerable<string> Subtree(string path)
        {
            return Entries.Keys.Where(k => k == path || k.StartsWith(path + "/", StringComparison.Ordinal)).ToList();
        }
    }

    internal static class GuestOperations
    {
        public const string GuestAccountElement = "guestAccount";

        private static readonly Dictionary<string, GuestState> s_guests = new Dictionary<string, GuestState>();
        private static readonly Dictionary<string, KeyValuePair<GuestState, string>> s_transfers = new Dictionary<string, KeyValuePair<GuestState, string>>();
        private static VCenterState s_state;

        /// <summary>
        /// The guest accounts come from the inventory file: &lt;guestAccount vm="vm-31" name="…" password="…"/&gt;.
        /// </summary>
        public static void Register(SoapEndpoint soap, VCenterState state)
        {
            s_state = state;
            XElement inventory = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, InventoryOperations.FileName)).Root;
            foreach (XElement account in inventory.Elements(Vim.Ns + GuestAccountElement))
            {
                Guest((string)account.Attribute("vm")).Accounts[(string)account.Attribute("name")] = (string)account.Attribute("password");
            }

            ManagedObject manager = state.ByField("guestOperationsManager");
            ManagedObject processManager = state.Add(new ManagedObject("GuestProcessManager", "guestOperationsProcessManager"));
            ManagedObject fileManager = state.Add(new ManagedObject("GuestFileManager", "guestOperationsFileManager"));
            manager.Properties["processManager"] = session => TypedMoRef(processManager);
            manager.Properties["fileManager"] = session => TypedMoRef(fileManager);

            soap.Add("StartProgramInGuest", call =>
            {
                string user;
                GuestState guest = Authenticate(call, out user);
                XElement spec = call.Arg("spec");
                string program = GuestState.Normalize(Vim.ChildText(spec, "programPath"));
                RequireFile(guest, program);
                string workingDirectory = Vim.ChildText(spec, "workingDirectory");
                if (!string.IsNullOrEmpty(workingDirectory))
                {
                    RequireDirectory(guest, GuestState.Normalize(workingDirectory));
                }
                // Nothing is executed, and the spec's envVariables are ignored. The program path
                // only has to name a file in the in-memory tree, and Normalize turns a relative
                // path into one from the root, whereas the real API requires an absolute path.
                var process = new GuestProcess
                {
                    Pid = guest.NextPid++,
                    Name = program.Substring(program.LastIndexOf('/') + 1),
                    Owner = user,
                    CommandLine = "\"" + Vim.ChildText(spec, "programPath") + "\" " + Vim.ChildText(spec, "arguments"),
                    StartTime = DateTime.UtcNow
                };
                guest.Processes.Add(process);
                Console.WriteLine("  guest process {0}: {1}", process.Pid, process.CommandLine);
                return new[] { Vim.Field("returnval", process.Pid) };
            });
            soap.Add("ListProcessesInGuest", call =>
            {
                string user;
                GuestState guest = Authenticate(call, out user);
                List<long> pids = call.Args("pids").Select(p => long.Parse(p.Value)).ToList();
                // Only processes started through StartProgramInGuest are listed, each reported as
                // having ended at its start time. A real guest lists all of its running processes,
                // and one started this way has no end time or exit code until it exits.
                return guest.Processes.Where(p => pids.Count == 0 || pids.Contains(p.Pid)).Select(p => Vim.Data("returnval", "GuestProcessInfo",
                    Vim.Field("name", p.Name), Vim.Field("pid", p.Pid), Vim.Field("owner", p.Owner), Vim.Field("cmdLine", p.CommandLine),
                    Vim.Field("startTime", p.StartTime), Vim.Field("endTime", p.StartTime), Vim.Field("exitCode", 0))).ToList();
            });

            soap.Add("InitiateFileTransferToGuest", call =>
            {
                string user;
                GuestState guest = Authenticate(call, out user);
                string path = GuestState.Normalize(call.ArgText("guestFilePath"));
                RequireDirectory(guest, GuestState.Parent(path));
                GuestEntry entry;
                if (guest.Entries.TryGetValue(path, out entry))
                {
                    if (entry.IsDirectory)
                    {
                        throw GuestFault("NotAFile", path, "{0} is a directory");
                    }
                    if (call.ArgText("overwrite") != "true")
                    {
                        throw GuestFault("FileAlreadyExists", path, "The file {0} already exists");
                    }
                }
                // The fileSize and fileAttributes arguments of the real call are ignored. The
                // later PUT stores its body at whatever length it has.
                return new[] { Vim.Field("returnval", TransferUrl(call, guest, path)) };
            });
            soap.Add("InitiateFileTransferFromGuest", call =>
            {
                string user;
                GuestState guest = Authenticate(call, out user);
                string path = GuestState.Normalize(call.ArgText("guestFilePath"));
                GuestEntry entry = RequireFile(guest, path);
                return new[] { Vim.Data("returnval", "FileTransferInformation",
                    Attributes(entry, "attributes"), Vim.Field("size", entry.Content.Length), Vim.Field("url", TransferUrl(call, guest, path))) };
            });
            soap.Add("ListFilesInGuest", call =>
            {
                string user;
                GuestState guest = Authenticate(call, out user);
                string path = GuestState.Normalize(call.ArgText("filePath"));
                GuestEntry entry;
                if (!guest.Entries.TryGetValue(path, out entry))
                {
                    throw GuestFault("FileNotFound", path, "File {0} was not found");
                }
                string pattern = call.ArgText("matchPattern");
                List<string> found = (entry.IsDirectory ? guest.Children(path) : new[] { path })
                    .Where(p => string.IsNullOrEmpty(pattern) || Regex.IsMatch(p.Substring(p.LastIndexOf('/') + 1), pattern)).ToList();
                int index = call.ArgText("index") == null ? 0 : int.Parse(call.ArgText("index"));
                int max = call.ArgText("maxResults") == null ? 50 : int.Parse(call.ArgText("maxResults"));
                List<string> page = found.Skip(index).Take(max).ToList();
                return new[] { Vim.Data("returnval", "GuestListFileInfo",
                    page.Select(p => Vim.Data("files", "GuestFileInfo", Vim.Field("path", p.Substring(p.LastIndexOf('/') + 1)),
                        Vim.Field("type", guest.Entries[p].IsDirectory ? "directory" : "file"), Vim.Field("size", guest.Entries[p].Content.Length),
                        Attributes(guest.Entries[p], "attributes"))),
                    Vim.Field("remaining", Math.Max(found.Count - index - page.Count, 0))) };
            });
            soap.Add("MoveFileInGuest", call =>
            {
                string user;
                GuestState guest = Authenticate(call, out user);
                string source = GuestState.Normalize(call.ArgText("srcFilePath"));
                string target = GuestState.Normalize(call.ArgText("dstFilePath"));
                GuestEntry entry = RequireFile(guest, source);
                RequireDirectory(guest, GuestState.Parent(target));
                GuestEntry existing;
                if (guest.Entries.TryGetValue(target, out existing) && (existing.IsDirectory || call.ArgText("overwrite") != "true"))
                {
                    throw GuestFault("FileAlreadyExists", target, "The file {0} already exists");
                }
                guest.Entries.Remove(source);
                guest.Entries[target] = entry;
                return null;
            });
            soap.Add("DeleteFileInGuest", call =>
            {
                string user;
                GuestState guest = Authenticate(call, out user);
                string path = GuestState.Normalize(call.ArgText("filePath"));
                RequireFile(guest, path);
                guest.Entries.Remove(path);
                return null;
            });
            soap.Add("MakeDirectoryInGuest", call =>
            {
                string user;
                GuestState guest = Authenticate(call, out user);
                string path = GuestState.Normalize(call.ArgText("directoryPath"));
                if (guest.Entries.ContainsKey(path))
                {
                    throw GuestFault("FileAlreadyExists", path, "The file {0} already exists");
                }
                var missing = new List<string>();
                for (string parent = path; !guest.Entries.ContainsKey(parent); parent = GuestState.Parent(parent))
                {
                    missing.Add(parent);
                }
                if (missing.Count > 1 && call.ArgText("createParentDirectories") != "true")
                {
                    throw GuestFault("FileNotFound", GuestState.Parent(path), "File {0} was not found");
                }
                RequireDirectory(guest, GuestState.Parent(missing.Last()));
                foreach (string directory in missing)
                {
                    guest.Entries[directory] = new GuestEntry { IsDirectory = true };
                }
                return null;
            });
            soap.Add("DeleteDirectoryInGuest", call =>
            {
                string user;
                GuestState guest = Authenticate(call, out user);
                string path = GuestState.Normalize(call.ArgText("directoryPath"));
                RequireDirectory(guest, path);
                if (path == "/" || (guest.Children(path).Any() && call.ArgText("recursive") != "true"))
                {
                    throw GuestFault("DirectoryNotEmpty", path, "The directory {0} is not empty");
                }
                foreach (string key in guest.Subtree(path))
                {
                    guest.Entries.Remove(key);
                }
                return null;
            });
        }

        /// <summary>
        /// PUT writes the file a transfer to the guest names, GET reads the one a transfer from it names, at the URL
        /// the Initiate call gave (/guestFile?id=…&amp;token=…); each URL serves one transfer.
        /// </summary>
        public static HttpResponse HandleTransfer(HttpRequest request)
        {
            lock (s_state.SyncRoot)
            {
                string token = request.Query.Split('&').Select(p => p.Split(new[] { '=' }, 2)).Where(p => p[0] == "token" && p.Length == 2).Select(p => p[1]).FirstOrDefault();
                KeyValuePair<GuestState, string> transfer;
                if (token == null || !s_transfers.TryGetValue(token, out transfer))
                {
                    return HttpResponse.Text(404, "Not Found", "No such transfer.");
                }
                s_transfers.Remove(token);
                Console.WriteLine("{0:HH:mm:ss.fff} {1} guest file {2}", DateTime.UtcNow, request.Method, transfer.Value);
                GuestEntry entry;
                if (request.Method == "PUT")
                {
                    transfer.Key.Entries[transfer.Value] = new GuestEntry { Content = request.Body };
                    return HttpResponse.Text(200, "OK", "");
                }
                if (request.Method == "GET" && transfer.Key.Entries.TryGetValue(transfer.Value, out entry) && !entry.IsDirectory)
                {
                    var response = new HttpResponse { Body = entry.Content };
                    response.AddHeader("Content-Type", "application/octet-stream");
                    return response;
                }
                return HttpResponse.Text(404, "Not Found", "No file " + transfer.Value);
            }
        }

        private static GuestState Guest(string vm)
        {
            GuestState guest;
            if (!s_guests.TryGetValue(vm, out guest))
            {
                guest = s_guests[vm] = new GuestState();
            }
            return guest;
        }

        /// <summary>
        /// The guest of the call's VM, which must be powered on, after checking the call's name and password against
        /// the guest's accounts (InvalidGuestLogin otherwise).
        /// </summary>
        private static GuestState Authenticate(SoapCall call, out string user)
        {
            string[] reference = Vim.ReadMoRef(call.Arg("vm"));
            ManagedObject vm = s_state.Get("VirtualMachine", reference?[1]);
            // Only the power state is checked here. A real vCenter also refuses guest operations
            // while VMware Tools is not running in the guest, which this stub never does.
            string powerState = PropertyCollectorOperations.Read(vm, "runtime.powerState", null)?.Value;
            if (powerState != "poweredOn")
            {
                throw new VimFaultException("InvalidPowerState", "The operation is not allowed in the current state of the virtual machine.",
                    Vim.Field("requestedState", "poweredOn"), Vim.Field("existingState", powerState));
            }
            GuestState guest = Guest(vm.Value);
            XElement auth = call.Arg("auth");
            user = Vim.ChildText(auth, "username");
            string password;
            if (user == null || !guest.Accounts.TryGetValue(user, out password) || password != Vim.ChildText(auth, "password"))
            {
                throw new VimFaultException("InvalidGuestLogin", "Failed to authenticate with the guest operating system using the supplied credentials.");
            }
            return guest;
        }

        private static GuestEntry RequireFile(GuestState guest, string path)
        {
            GuestEntry entry;
            if (!guest.Entries.TryGetValue(path, out entry))
            {
                throw GuestFault("FileNotFound", path, "File {0} was not found");
            }
            if (entry.IsDirectory)
            {
                throw GuestFault("NotAFile", path, "{0} is a directory");
            }
            return entry;
        }

        private static void RequireDirectory(GuestState guest, string path)
        {
            GuestEntry entry;
            if (!guest.Entries.TryGetValue(path, out entry))
            {
                throw GuestFault("FileNotFound", path, "File {0} was not found");
            }
            if (!entry.IsDirectory)
            {
                throw GuestFault("NotADirectory", path, "{0} is not a directory");
            }
        }

        private static VimFaultException GuestFault(string faultType, string path, string message)
        {
            return new VimFaultException(faultType, string.Format(message, path), Vim.Field("file", path));
        }

        private static XElement Attributes(GuestEntry entry, string name)
        {
            // The access time is always given as the modification time, and the base
            // GuestFileAttributes type is used. A real guest gives its own access time and the
            // POSIX or Windows subtype of the attributes.
            return Vim.Data(name, "GuestFileAttributes", Vim.Field("modificationTime", entry.Modification), Vim.Field("accessTime", entry.Modification));
        }

        /// <summary>
        /// A one-transfer URL on the host the caller reached the stand-in by.
        /// </summary>
        private static string TransferUrl(SoapCall call, GuestState guest, string path)
        {
            string token = Guid.NewGuid().ToString("N");
            s_transfers[token] = new KeyValuePair<GuestState, string>(guest, path);
            return "https://" + (call.Http.GetHeader("Host") ?? "127.0.0.1") + "/guestFile?id=" + s_transfers.Count + "&token=" + token;
        }

        private static XElement TypedMoRef(ManagedObject mo)
        {
            XElement value = Vim.MoRef("val", mo);
            value.Add(new XAttribute(Vim.XsiType, "ManagedObjectReference"));
            return value;
        }
    }
}
