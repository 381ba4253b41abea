/*
 * Logs in to one vCenter, then checks for, registers or removes the product's plugin extension
 * through a Basics object. Start must succeed before any other method, since m_basics stays null
 * until then and every plugin call goes through it. RegisterPlugin assembles everything for
 * vCenter in one call: the caller's tasks and privileges, alert events derived from
 * FailedEntityType, this assembly's version, the plugin server URL, and the thumbprint read from
 * the local TLS certificate file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Ixdavan.Common.RolesAndPermissions;
using Ixdavan.Infra.Log;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.SystemState.Alerts;
using VCenterConnectionLayer;

namespace Ixdavan.Zalrolin.Platform.VCenter.Proxy
{
    /// <summary>
    /// The product's connection to one vCenter for its extension: Start logs in, then the plugin
    /// (the extension "com.ixdavan.plugin") is found, registered or removed through Basics.
    /// </summary>
    public class VCenterProxy
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The product's TLS certificate, beside the program.
        /// </summary>
        private const string c_tlsCertificateFileName = "zalrolinHttpsCert.pfx";
        private const string c_eventIdPrefix = "com.ixdavan.plugin.event.";

        private readonly string m_hostName;
        private readonly string m_userName;
        private readonly string m_password;
        /// <summary>
        /// Set only by a successful Start; a failed login leaves it as it was.
        /// </summary>
        private Basics m_basics;

        public VCenterProxy(string hostName, string userName, string password)
        {
            m_hostName = hostName;
            m_userName = userName;
            m_password = password;
        }

        public void Start()
        {
            var basicsConnector = new BasicsConnector(nameof(VCenterProxy), m_hostName);
            try
            {
                basicsConnector.Connect(m_userName, m_password);
            }
            catch (Exception e)
            {
                // Only the host, the user and the exception message are logged, not the password,
                // and the exception is rethrown unchanged.
                s_logger.Error("Failed to log in to vCenter {0} as {1}: {2}", m_hostName, m_userName, e.Message);
                throw;
            }

            m_basics = new Basics(m_hostName, basicsConnector);
            s_logger.Info("Connected to vCenter {0} as {1}", m_hostName, m_userName);
        }

        public bool IsPluginInstalled()
        {
            return m_basics.IsPluginInstalled();
        }

        /// <summary>
        /// Registers the plugin with the given tasks, the product's alert events and privileges, and
        /// its server at https://&lt;plugin IP&gt;:&lt;plugin port&gt;/ with the thumbprint of the
        /// product's TLS certificate, which the certificate password opens.
        /// </summary>
        public void RegisterPlugin(IEnumerable<string> taskIds, IEnumerable<KeyValuePair<string, string>> taskResources,
            PrivilegesRepository privilegesRepository, string pluginIp, int pluginPort, string certificatePassword)
        {
            string extensionUrl = $"https://{pluginIp}:{pluginPort}/";
            string thumbprint = GetTlsCertificateThumbprint(certificatePassword);
            // Every FailedEntityType value except None gets its own pair of events, in enum value
            // order.
            var alertTypes = ((FailedEntityType[])Enum.GetValues(typeof(FailedEntityType))).Where(type => type != FailedEntityType.None).ToList();
            // For a value T this gives com.ixdavan.plugin.event.TAlertRaised followed by
            // com.ixdavan.plugin.event.TAlertCleared, two ids per type.
            var eventIds = alertTypes.SelectMany(type => new[] { c_eventIdPrefix + type + "AlertRaised", c_eventIdPrefix + type + "AlertCleared" }).ToList();
            // There are four resources per type, keyed by the event id plus .category or
            // .fullFormat. Raised events are errors, cleared ones are info, and {message} stays
            // literal in the text.
            var eventResources = alertTypes.SelectMany(type => new[]
            {
                new KeyValuePair<string, string>(c_eventIdPrefix + type + "AlertRaised.category", "error"),
                new KeyValuePair<string, string>(c_eventIdPrefix + type + "AlertRaised.fullFormat", "Ixdavan " + type + " alert raised: {message}"),
                new KeyValuePair<string, string>(c_eventIdPrefix + type + "AlertCleared.category", "info"),
                new KeyValuePair<string, string>(c_eventIdPrefix + type + "AlertCleared.fullFormat", "Ixdavan " + type + " alert cleared: {message}")
            }).ToList();
            // The plugin registers under the version of the assembly holding this class, with all
            // four parts.
            var version = typeof(VCenterProxy).Assembly.GetName().Version;

            s_logger.Info("Registering the plugin with server {0} (thumbprint {1})", extensionUrl, thumbprint);
            m_basics.RegisterPlugin(taskIds, taskResources, eventIds, eventResources,
                privilegesRepository.GetPrivilegeGroupsAndIds(), privilegesRepository.GetPrivilegeResources(),
                new IxdavanVersion(version.Major, version.Minor, version.Build, version.Revision), extensionUrl, thumbprint);
        }

        public void UnregisterPlugin()
        {
            m_basics.UnregisterPlugin();
        }

        /// <summary>
        /// The SHA-1 thumbprint as vCenter writes it, hex pairs joined by colons.
        /// </summary>
        private static string GetTlsCertificateThumbprint(string certificatePassword)
        {
            // The file is read from the program's base directory. A missing file or a wrong
            // password makes this throw before anything is sent to vCenter.
            var certificate = new X509Certificate2(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, c_tlsCertificateFileName), certificatePassword);
            string thumbprint = certificate.Thumbprint;
            // Thumbprint is a 40-character hex string, so 20 pairs are joined by 19 colons:
            // AB12CD... becomes AB:12:CD:...
            return string.Join(":", Enumerable.Range(0, thumbprint.Length / 2).Select(i => thumbprint.Substring(i * 2, 2)));
        }
    }
}
