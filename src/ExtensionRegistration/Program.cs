/*
 * Command-line tool that registers or unregisters the extension in a vCenter server. Main loads
 * tweaks from the executable's folder, builds a SQLite-backed repository factory, and has
 * ArgsParser validate the arguments, returning early if they are rejected. It then picks up the
 * vCenter and communication settings, connects through VCenterProxy, and either re-registers the
 * plugin (removing any installed copy first) or unregisters it. Failures during registration or
 * unregistration are logged and turned into exit code 1 instead of an unhandled exception.
 */
namespace ExtensionRegistration
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Security;
    using System.Security.Cryptography.X509Certificates;

    using Ixdavan.Common.RolesAndPermissions;
    using Ixdavan.Infra;
    using Ixdavan.Infra.Communication.Certificates;
    using Ixdavan.Infra.Log;
    using Ixdavan.Infra.Storage;
    using Ixdavan.Infra.Storage.Configuration;
    using Ixdavan.Storage.Factory;
    using Ixdavan.Storage.Interfaces;
    using Ixdavan.Zalrolin.Accessors.Vpg;
    using Ixdavan.Zalrolin.Common;
    using Ixdavan.Zalrolin.Common.Commands;
    using static Ixdavan.Zalrolin.Common.Commands.ExtensionTask;
    using Ixdavan.Zalrolin.Common.VirtualizationSettings;
    using Ixdavan.Zalrolin.Platform.VCenter.Proxy;

    internal class Program
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        private static ZTweaksRepository s_tweaksRepository;

        #region functions
        private static void Main(string[] args)
        {
            var executingLocation = Assembly.GetExecutingAssembly().Location;
            var fileInfo = new FileInfo(executingLocation);
            var processDirectory = fileInfo.DirectoryName;

            // Tweaks must be loaded from tweaks.txt beside the executable before Tweaks.Get can
            // return the repository read on the next line.
            Tweaks.Load(processDirectory + "\\tweaks.txt");
            s_tweaksRepository = Tweaks.Get<ZTweaksRepository>();

            IStorageProperties storageProperties = PersistentStorageProperties.Read();
            IRepositoryFactory repositoryFactory = new RepositoryFactory(storageProperties, SchemaType.SQLite);
            var parser = new ArgsParser();

            // Parse logs its own usage or error text, so a rejected command line just ends the
            // process with the default exit code.
            if (parser.Parse(args) == false)
            {
                return;
            }

            VCenterSettings vCenterSettings;
            ZalrolinCommunicationSettings zalrolinCommunicationSettings;
            if (args.Length == 1) // use data from ZALROLIN database
            {
                s_logger.Info("ProcessDirectory={0}", processDirectory);

                var directoryManager = new FileStorage(repositoryFactory.CreateRepository<IProtectionGroupRepository>());
                try
                {
                    directoryManager.LoadFromDisk();
                }
                catch (Exception e)
                {
                    s_logger.Info("Failed to read storage! error={0} stack={1}", e.Message, e.StackTrace);
                    throw;
                }

                vCenterSettings = ReadVCenterSettingsFromDatabase(repositoryFactory);
                zalrolinCommunicationSettings = ReadZalrolinCommunicationSettingsFromDatabase(repositoryFactory);
            }
            else
            {
                // For an unregister command PlugInIP, HttpsPort and CertificatePassword are never
                // set by the parser, so they stay null, 0 and null; only RegisterPlugin reads
                // them.
                vCenterSettings = new VCenterSettings(parser.VCenterIP, parser.UserName, parser.Password, parser.PlugInIP);
                zalrolinCommunicationSettings = new ZalrolinCommunicationSettings(0, parser.HttpsPort, 0, 0, parser.CertificatePassword);
            }

            string vCenterHostName = vCenterSettings.Hostname;
            s_logger.Info("Connecting to vCenter host={0} username={1} plugin IP={2}", vCenterHostName, vCenterSettings.Username, vCenterSettings.PluginIp);
            var vcenterProxy = new VCenterProxy(vCenterHostName, vCenterSettings.Username, vCenterSettings.Password);

            // Start runs outside the try block below, so a connection failure propagates as an
            // exception rather than setting exit code 1.
            vcenterProxy.Start();
            Console.WriteLine("Connected to vCenter");

            try
            {
                if (parser.Register)
                {
                    // An already installed plugin is removed first, so "register" also works as a
                    // re-registration.
                    if (vcenterProxy.IsPluginInstalled())
                    {
                        UnregisterPlugin(vcenterProxy);
                    }

                    RegisterPlugin(vCenterSettings, zalrolinCommunicationSettings, vcenterProxy, repositoryFactory);
                }
                else // unregister
                {
                    UnregisterPlugin(vcenterProxy);
                }
            }
            catch (Exception ex)
            {
                s_logger.Error(ex, "Extension registration/unregistration failed");
                // This is the only place that sets a non-zero exit code; a successful run leaves
                // it at 0.
                Environment.ExitCode = 1;
            }
        }

        private static VCenterSettings ReadVCenterSettingsFromDatabase(IRepositoryFactory repositoryFactory)
        {
            var vCenterSettingsRepository = repositoryFactory.CreateRepository<IVCenterSettingsRepository>();
            VCenterSettings vCenterSettings = vCenterSettingsRepository.Get();

            return vCenterSettings;
        }

        private static ZalrolinCommunicationSettings ReadZalrolinCommunicationSettingsFromDatabase(IRepositoryFactory repositoryFactory)
        {
            var communicationSettingsRepository = repositoryFactory.CreateRepository<IZalrolinCommunicationSettingsRepository>();
            ZalrolinCommunicationSettings zalrolinCommunicationSettings = communicationSettingsRepository.Get();

            return zalrolinCommunicationSettings;
        }

        /// <summary>
        /// Collects the localized resources for every extension task across three site types, then
        /// registers the plugin with the task names, those resources, the privileges, and the
        /// plugin's IP, HTTPS port and certificate password.
        /// </summary>
        private static void RegisterPlugin(VCenterSettings vCenterSettings, ZalrolinCommunicationSettings zalrolinCommunicationSettings, VCenterProxy vcenterProxy, IRepositoryFactory repositoryFactory)
        {
            string pluginIp = vCenterSettings.PluginIp;
            int httpsPort = zalrolinCommunicationSettings.HttpsPort;

            var taskResources = new List<KeyValuePair<string, string>>();

            // For each command key, resources are added for the peer-community, protected and
            // recovery site variants in that order. With two keys, six command types are built,
            // and each contributes a label, a summary and its progress-detail pairs.
            foreach (var command in ExtensionTask.AllTasks.Keys)
            {
                var peerCommunityTask = new ZCommandType(command, ZCommandType.CommandSiteType.peerCommunity, ZalrolinApiVersion.AllSupported);

                var protectedTask = new ZCommandType(command, ZCommandType.CommandSiteType.protectedSite, ZalrolinApiVersion.AllSupported);

                var recoveryTask = new ZCommandType(command, ZCommandType.CommandSiteType.recoverySite, ZalrolinApiVersion.AllSupported);

                AddResourcesForCommand(taskResources, peerCommunityTask);
                AddResourcesForCommand(taskResources, protectedTask);
                AddResourcesForCommand(taskResources, recoveryTask);
            }

            vcenterProxy.RegisterPlugin(
                ExtensionTask.AllTasks.Keys.SelectMany(k => new List<string> { $"RecoverySite{k}", $"ProtectedSite{k}", $"LocalSite{k}" }),
                taskResources,
                new PrivilegesRepository(), pluginIp, httpsPort, zalrolinCommunicationSettings.CertificatePassword);

            s_logger.Info("Extension registration completed successfully");
        }

        /// <summary>
        /// Appends one command type's resources to the shared list in a fixed order: label, then
        /// summary, then every progress-details pair.
        /// </summary>
        private static void AddResourcesForCommand(List<KeyValuePair<string, string>> taskResources, ZCommandType commandType)
        {
            taskResources.Add(ExtensionTask.LabelResource(commandType));
            taskResources.Add(ExtensionTask.SummaryResource(commandType));
            taskResources.AddRange(ExtensionTask.ProgressDetailsResources(commandType));
        }

        private static void UnregisterPlugin(VCenterProxy vcenterProxy)
        {
            vcenterProxy.UnregisterPlugin();
            s_logger.Info("Extension unregistration completed successfully");
        }
        #endregion

        /// <summary>
        /// Validates the positional command line and exposes the parsed values through its
        /// properties. The property values are only meaningful after Parse has returned true.
        /// </summary>
        private sealed class ArgsParser
        {
            /// <summary>
            /// True for "register" and false for "unregister"; Main uses it to choose between
            /// RegisterPlugin and UnregisterPlugin.
            /// </summary>
            public bool Register { get; private set; }

            public string VCenterIP { get; private set; }

            public string UserName { get; private set; }

            public string Password { get; private set; }

            public string PlugInIP { get; private set; }

            public int HttpsPort { get; private set; }

            public string CertificatePassword { get; private set; }

            private const string HeaderMessage = "Ixdavan ExtensionRegistration - Register/Unregisters the Ixdavan extension in a target vCenter. Usage:";

            /// <summary>
            /// Full usage text, logged when no arguments are given or the first argument is not a
            /// known verb.
            /// </summary>
            private readonly string m_usageMessage = $"\n\n{HeaderMessage}\nUsage: ExtensionRegistration <Register|Unregister> <VCenter IP> <VCenter username> <VCenter password> <Plugin IP> <Plugin port> [<certificate password>]";

            /// <summary>
            /// The verb in args[0] is matched case-insensitively by lower-casing it, so "Register"
            /// and "REGISTER" are both accepted. Parsing then moves on to the verb-specific method.
            /// </summary>
            internal bool Parse(string[] args)
            {
                if (args.Length == 0)
                {
                    s_logger.Info(m_usageMessage);
                    return false;
                }

                if (args[0].ToLower().Equals("register") == false && args[0].ToLower().Equals("unregister") == false)
                {
                    s_logger.Info(m_usageMessage);
                    return false;
                }

                Register = args[0].ToLower().Equals("register");

                if (Register)
                {
                    return ParseRegister(args);
                }

                return ParseUnRegister(args);
            }

            /// <summary>
            /// Needs at least four arguments: the verb, the vCenter IP, the user name and the
            /// password. Any further arguments are ignored.
            /// </summary>
            private bool ParseUnRegister(string[] args)
            {
                if (args.Length < 4)
                {
                    s_logger.Error($"\n\n{HeaderMessage}\nExtensionRegistration Unregister <VCenter IP> <VCenter username> <VCenter password>");
                    return false;
                }

                VCenterIP = args[1];
                UserName = args[2];
                Password = args[3];

                return true;
            }

            private bool ParseRegister(string[] args)
            {
                // Six arguments are required: the verb, IP, user, password, plugin IP and port. A
                // seventh, the certificate password, is optional.
                if (args.Length < 6)
                {
                    s_logger.Error($"\n\n{HeaderMessage}\nUsage: ExtensionRegistration Register <VCenter IP> <VCenter username> <VCenter password> <Plugin IP> <Plugin port> [<certificate password>]");

                    return false;
                }

                VCenterIP = args[1];
                UserName = args[2];
                Password = args[3];
                PlugInIP = args[4];

                int httpsPort;
                // The sixth argument must parse as an integer; "443" gives 443, while "abc" logs a
                // message and rejects the command line. The properties already assigned above stay
                // set, but Main returns because Parse is false.
                if (int.TryParse(args[5], out httpsPort) == false)
                {
                    s_logger.Info("Cannot parse https port (6th parameter)");
                    return false;
                }

                HttpsPort = httpsPort;

                CertificatePassword = ParseCertificatePassword(args);

                return true;
            }

            /// <summary>
            /// Uses the seventh argument when it is present and not blank. If it is missing, empty
            /// or whitespace, the password of the TLS certificate is taken from
            /// CertificatesDataRepository instead.
            /// </summary>
            private string ParseCertificatePassword(string[] args)
            {
                if (args.Length < 7)
                {
                    return CertificatesDataRepository.GetCertificatePassword(CertificateType.Tls);
                }

                string clearCertificatePassword = args[6];
                if (string.IsNullOrWhiteSpace(clearCertificatePassword))
                {
                    return CertificatesDataRepository.GetCertificatePassword(CertificateType.Tls);
                }

                return clearCertificatePassword;
            }
        }
    }
}
