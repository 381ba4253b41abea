using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common
{
    /// <summary>
    /// Type of a command a site runs: the command's key, the role of the site it runs on, and the
    /// API versions that know it.
    /// </summary>
    [DataContract]
    public class ZCommandType
    {
        /// <summary>
        /// The role of the site a command runs on.
        /// </summary>
        public enum CommandSiteType
        {
            peerCommunity,
            protectedSite,
            recoverySite
        }

        public ZCommandType(string key, CommandSiteType siteType, IEnumerable<ZalrolinApiVersion> supportedApiVersions)
        {
            Key = key;
            SiteType = siteType;
            SupportedApiVersions = supportedApiVersions.ToList();
        }

        [DataMember]
        public string Key { get; private set; }

        [DataMember]
        public CommandSiteType SiteType { get; private set; }

        [DataMember]
        public List<ZalrolinApiVersion> SupportedApiVersions { get; private set; }
    }
}
