/*
 * Declares, on top of IPing, the two setting-history calls of IRemoteVpgLtrSettingHistoryManager,
 * plus matching calls that read all peer-site VpgLtrState and update one entry.
 */
using System.Collections.Generic;
using Ixdavan.Zalrolin.Common.LTR.Setting;
using Ixdavan.Zalrolin.Common.LTR.State;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    public interface IRemoteVpgLtrInfoManager : IPing
    {
        ICollection<VpgLtrSettingHistory> GetAllPeerSiteVpgLtrSettingHistory();
        void UpdatePeerVpgLtrSettingHistory(VpgLtrSettingHistory vpgLtrSettingHistory);
        ICollection<VpgLtrState> GetAllPeerSiteVpgLtrState();
        void UpdatePeerVpgLtrState(VpgLtrState vpgLtrState);
    }
}
