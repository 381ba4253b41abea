using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.VirtualizationSettings
{
    /// <summary>
    /// The vCenter a site works with: its host, the user the site logs in as, and the IP the
    /// product's plugin server is reached at.
    /// </summary>
    [DataContract]
    public class VCenterSettings
    {
        public VCenterSettings(string hostname, string username, string password, string pluginIp)
        {
            Hostname = hostname;
            Username = username;
            Password = password;
            PluginIp = pluginIp;
        }

        [DataMember]
        public string Hostname { get; private set; }

        [DataMember]
        public string Username { get; private set; }

        [DataMember]
        public string Password { get; private set; }

        [DataMember]
        public string PluginIp { get; private set; }
    }
}
