using System;
using System.Runtime.Serialization;

namespace Ixdavan.Zalrolin.Common.SystemState.Alerts
{
    /// <summary>
    /// Names the help topic that explains an alert.
    /// </summary>
    [DataContract, Serializable]
    public class AlertHelpId : StringIdentifier
    {
        public AlertHelpId(string id) : base(id)
        {
        }
    }
}
