using System.Collections.Generic;
using System.ServiceModel;
using Ixdavan.Zalrolin.Common.SystemState.Alerts;

namespace Ixdavan.Zalrolin.RemoteZalrolinConnector
{
    /// <summary>
    /// Interface for getting alerts from other site
    /// </summary>
    public interface IRemoteAlertsCollectors : IPing
    {
        /// <summary>
        /// Returns the alerts that need to be shown on peer ZalrolinAlert identifies the alert
		/// and distinguishes it from other alerts.
        /// </summary>        
        /// <returns>List of the alerts</returns>
        ICollection<ZalrolinAlert> GetAlertsToShowInPeer();
    }
}
