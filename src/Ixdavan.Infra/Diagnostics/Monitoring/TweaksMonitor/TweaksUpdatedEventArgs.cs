using System;
using System.Collections.Generic;

namespace Ixdavan.Infra.Diagnostics.Monitoring.TweaksMonitor
{
    /// <summary>
    /// The keys whose values were added, changed or removed.
    /// </summary>
    public class TweaksUpdatedEventArgs : EventArgs
    {
        public TweaksUpdatedEventArgs(List<string> changedKeys)
        {
            ChangedKeys = changedKeys;
        }

        public List<string> ChangedKeys { get; }
    }
}
