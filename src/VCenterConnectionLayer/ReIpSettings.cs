/*
 * Holds re-IP settings: network cards, DNS suffixes, domain and host name.
 */
using System.Collections.Generic;
using Ixdavan.Infra;

namespace VCenterConnectionLayer
{
    public class ReIpSettings
    {
        /// <summary>
        /// Both lists start empty, so callers can add to them without null checks. Domain and
        /// HostName start as null.
        /// </summary>
        public ReIpSettings()
        {
            Nics = new List<NetworkCardParameters>();
            DnsSuffixList = new List<string>();
        }

        public List<NetworkCardParameters> Nics { get; set; }
        public List<string> DnsSuffixList { get; set; }

        /// <summary>
        /// Domain and HostName are not part of this text.
        /// </summary>
        public override string ToString()
        {
            return "Nics: " + Utils.ListAsString(Nics) + "; DnsSuffixList: " + Utils.ListAsString(DnsSuffixList) + ";";
        }
        public string Domain { get; set; }
        public string HostName { get; set; }
    }
}
