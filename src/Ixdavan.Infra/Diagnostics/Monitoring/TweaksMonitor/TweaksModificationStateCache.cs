/*
 * Holds the last tweak snapshot under a lock. The setter stores its own copy of the given map, and
 * null is stored as an empty one.
 */
using System.Collections.Generic;

namespace Ixdavan.Infra.Diagnostics.Monitoring.TweaksMonitor
{
    public class TweaksModificationStateCache : ITweaksModificationStateCache
    {
        private readonly object m_lock = new object();
        private IDictionary<string, string> m_lastKnownTweaks = new Dictionary<string, string>();

        public IDictionary<string, string> LastKnownTweaks
        {
            get
            {
                lock (m_lock)
                {
                    // Returns the stored map itself; the setter swaps in a new copy rather than
                    // changing this one.
                    return m_lastKnownTweaks;
                }
            }
            set
            {
                lock (m_lock)
                {
                    m_lastKnownTweaks = new Dictionary<string, string>(value ?? new Dictionary<string, string>());
                }
            }
        }
    }
}
