// Stand-in for an SCVMM server (System Center Virtual Machine Manager, which commands Hyper-V hosts),
// which can't be had here. It keeps hosts, VMs, the files of the hosts' storage and the jobs it ran in
// memory and answers from them; ScvmmServer serves it over .NET remoting on loopback, so proxies in
// other AppDomains reach the same server.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SystemCenter.VirtualMachineManager;
using ScvmmBasics.Scvmm.Microsoft.Hosting.VirtualMachineManagement.DataContracts;

namespace Ixdavan.Stubs.Scvmm
{
    /// <summary>
    /// A Hyper-V host the server manages.
    /// </summary>
    [Serializable]
    public class ScvmmHost
    {
        public string Name { get; set; }

        public string[] MacAddresses { get; set; } = new string[0];

        /// <summary>
        /// The product's filter drivers installed on the host.
        /// </summary>
        public string[] Drivers { get; set; } = new string[0];
    }

    public class InMemoryScvmm : MarshalByRefObject
    {
        private readonly object m_lock = new object();
        private readonly string m_user;
        private readonly string m_password;
        private readonly string m_domain;
        private readonly Dictionary<string, ScvmmHost> m_hosts = new Dictionary<string, ScvmmHost>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, VMInfo> m_vms = new Dictionary<string, VMInfo>();
        private readonly Dictionary<string, long> m_files = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);
        private readonly List<Task> m_tasks = new List<Task>();
        private int m_nextVm = 1;

        public InMemoryScvmm(string user, string password, string domain, string version = "10.19.2591.0")
        {
            m_user = user;
            m_password = password;
            m_domain = domain;
            Version = version;
        }

        public string Version { get; }

        /// <summary>
        /// How long the server takes to answer a login; the connecting client waits it out on its
        /// own thread (ScvmmServer.Connect), as it would for a slow server.
        /// </summary>
        public TimeSpan LoginDelay { get; set; }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Login(string user, string password, string domain)
        {
            if (user != m_user || password != m_password || !string.Equals(domain, m_domain, StringComparison.OrdinalIgnoreCase))
            {
                throw new UnauthorizedAccessException(string.Format("Login of {0}\\{1} refused", domain, user));
            }
        }

        public void AddHost(ScvmmHost host)
        {
            lock (m_lock)
            {
                m_hosts[host.Name] = host;
            }
        }

        public ScvmmHost[] GetHosts()
        {
            lock (m_lock)
            {
                return m_hosts.Values.ToArray();
            }
        }

        public void AddFile(string path, long sizeInBytes)
        {
            lock (m_lock)
            {
                m_files[path] = sizeInBytes;
            }
        }

        /// <summary>
        /// The file's size, or -1 when there is no such file.
        /// </summary>
        public long GetFileSize(string path)
        {
            lock (m_lock)
            {
                long size;
                return m_files.TryGetValue(path, out size) ? size : -1;
            }
        }

        /// <summary>
        /// Adds a VM (its disks' files too); gives its id.
        /// </summary>
        public string AddVM(VMInfo vm)
        {
            lock (m_lock)
            {
                RequireHost(vm.HostName);
                vm.ID = vm.ID ?? "vm-" + m_nextVm++;
                vm.Status = vm.Status ?? "PowerOff";
                foreach (var disk in vm.Disks.Where(d => !m_files.ContainsKey(d.Path)))
                {
                    m_files[disk.Path] = 0;
                }
                m_vms[vm.ID] = vm;
                return vm.ID;
            }
        }

        public VMInfo[] GetVMs()
        {
            lock (m_lock)
            {
                return m_vms.Values.ToArray();
            }
        }

        /// <summary>
        /// The VM, or null when the server has none with the id.
        /// </summary>
        public VMInfo GetVM(string id)
        {
            lock (m_lock)
            {
                VMInfo vm;
                return m_vms.TryGetValue(id, out vm) ? vm : null;
            }
        }

        /// <summary>
        /// Creates a VM on the host from a template file, with one disk copied from the template.
        /// </summary>
        public string NewVMFromTemplate(string hostName, string templatePath, string name, string diskPath, bool isDynamic)
        {
            lock (m_lock)
            {
                RequireHost(hostName);
                if (!m_files.ContainsKey(templatePath))
                {
                    throw new ArgumentException("No template file " + templatePath);
                }

                var vm = new VMInfo { Name = name, HostName = hostName, HasIntegrationServices = true };
                vm.Disks.Add(new VirtualDiskDrive { Path = diskPath, IsDynamic = isDynamic });
                m_files[diskPath] = m_files[templatePath];
                var id = AddVM(vm);
                Record("Create virtual machine", id);
                return id;
            }
        }

        public void SetStatus(string id, string status, string taskName)
        {
            Change(id, taskName, vm => vm.Status = status);
        }

        public void Rename(string id, string name)
        {
            Change(id, "Change properties of virtual machine", vm => vm.Name = name);
        }

        public void Migrate(string id, string hostName)
        {
            lock (m_lock)
            {
                RequireHost(hostName);
            }
            Change(id, "Migrate virtual machine", vm => vm.HostName = hostName);
        }

        public void AddNetworkAdapter(string id, VirtualNetworkAdapter adapter)
        {
            Change(id, "Add network adapter", vm => vm.NetworkAdapters.Add(adapter));
        }

        public void SetAutoStart(string id, bool autoStart)
        {
            Change(id, "Change properties of virtual machine", vm => vm.AutoStart = autoStart);
        }

        public void MarkForNetworkCollection(string id)
        {
            Change(id, "Change properties of virtual machine", vm => vm.MarkedForNetworkCollection = true);
        }

        public void Refresh(string id)
        {
            Change(id, "Refresh virtual machine", vm => { });
        }

        public void RemoveVM(string id)
        {
            Change(id, "Remove virtual machine", vm => m_vms.Remove(id));
        }

        /// <summary>
        /// Attaches a disk file to the VM, creating the file with the given size when it is missing.
        /// </summary>
        public void AttachDisk(string id, VirtualDiskDrive disk, long sizeInBytes)
        {
            Change(id, "Add virtual hard disk", vm =>
            {
                if (vm.Disks.Any(d => d.Bus == disk.Bus && d.Lun == disk.Lun))
                {
                    throw new InvalidOperationException(string.Format("VM {0} already has a disk at {1}:{2}", id, disk.Bus, disk.Lun));
                }
                if (!m_files.ContainsKey(disk.Path))
                {
                    m_files[disk.Path] = sizeInBytes;
                }
                vm.Disks.Add(disk);
            });
        }

        /// <summary>
        /// Moves a file of the hosts' storage, and the disk of any VM that uses it.
        /// </summary>
        public void MoveFile(string sourcePath, string targetPath)
        {
            lock (m_lock)
            {
                long size;
                if (!m_files.TryGetValue(sourcePath, out size))
                {
                    throw new ArgumentException("No file " + sourcePath);
                }
                if (m_files.ContainsKey(targetPath))
                {
                    throw new InvalidOperationException("File " + targetPath + " already exists");
                }

                m_files.Remove(sourcePath);
                m_files[targetPath] = size;
                foreach (var disk in m_vms.Values.SelectMany(vm => vm.Disks).Where(d => string.Equals(d.Path, sourcePath, StringComparison.OrdinalIgnoreCase)))
                {
                    disk.Path = targetPath;
                }
                Record("Move file", targetPath);
            }
        }

        /// <summary>
        /// Runs a script file on a host as a job of the server.
        /// </summary>
        public Task RunScript(string hostName, string scriptPath)
        {
            lock (m_lock)
            {
                RequireHost(hostName);
                return Record("Run script " + scriptPath, hostName);
            }
        }

        /// <summary>
        /// Adds a job in the given state, as another client of the server would.
        /// </summary>
        public Task AddTask(string name, string status)
        {
            lock (m_lock)
            {
                var task = Record(name, null);
                task.Status = status;
                return task;
            }
        }

        public Task[] GetTasks()
        {
            lock (m_lock)
            {
                return m_tasks.ToArray();
            }
        }

        /// <summary>
        /// Cancels the running jobs whose name starts with the prefix; gives how many.
        /// </summary>
        public int CancelRunningTasks(string namePrefix)
        {
            lock (m_lock)
            {
                var running = m_tasks.Where(t => t.Status == "Running" && t.Name.StartsWith(namePrefix, StringComparison.OrdinalIgnoreCase)).ToList();
                running.ForEach(t => t.Status = "Canceled");
                return running.Count;
            }
        }

        private void Change(string id, string taskName, Action<VMInfo> change)
        {
            lock (m_lock)
            {
                VMInfo vm;
                if (!m_vms.TryGetValue(id, out vm))
                {
                    throw new ArgumentException("No virtual machine " + id);
                }
                change(vm);
                Record(taskName, id);
            }
        }

        private Task Record(string name, string objectId)
        {
            var task = new Task { ID = Guid.NewGuid(), Name = name, Status = "Completed", ResultObjectID = objectId, StartTime = DateTime.UtcNow };
            m_tasks.Add(task);
            return task;
        }

        private void RequireHost(string hostName)
        {
            if (hostName == null || !m_hosts.ContainsKey(hostName))
            {
                throw new ArgumentException("No host " + hostName);
            }
        }
    }
}
