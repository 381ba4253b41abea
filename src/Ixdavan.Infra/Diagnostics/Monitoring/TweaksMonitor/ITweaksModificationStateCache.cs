using System.Collections.Generic;

namespace Ixdavan.Infra.Diagnostics.Monitoring.TweaksMonitor
{
    /// <summary>
    /// The tweak values last seen, to tell a change from the values read now.
    /// </summary>
    public interface ITweaksModificationStateCache
    {
        IDictionary<string, string> LastKnownTweaks { get; set; }
    }
}
