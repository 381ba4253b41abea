/*
 * Declares, on top of IPing, reading all peer-site VpgLtrSettingHistory and updating one entry;
 * IRemoteVpgLtrInfoManager repeats both signatures.
 */
using System.Collections.Generic;
using Ixdavan.Zalrolin.Common.LTR.Setting;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    public interface IRemoteVpgLtrSettingHistoryManager : IPing
    {
        ICollection<VpgLtrSettingHistory> GetAllPeerSiteVpgLtrSettingHistory();
        void UpdatePeerVpgLtrSettingHistory(VpgLtrSettingHistory vpgLtrSettingHistory);
    }
}
