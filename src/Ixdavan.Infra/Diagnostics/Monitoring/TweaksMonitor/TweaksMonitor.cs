/*
 * Detects tweak changes by reading the current values and comparing them with the cached snapshot.
 * Only when something changed does it store the new values in the cache and then raise
 * TweaksChanged, so handlers see the cache already updated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixdavan.Infra.Configuration.Tweaks.Interfaces;

namespace Ixdavan.Infra.Diagnostics.Monitoring.TweaksMonitor
{
    /// <summary>
    /// Compares the tweaks read now with the ones last seen and raises TweaksChanged when they
    /// differ.
    /// </summary>
    public class TweaksMonitor
    {
        private readonly ITweaksReader m_tweaksReader;
        private readonly ITweaksModificationStateCache m_stateCache;

        public TweaksMonitor(ITweaksReader tweaksReader, ITweaksModificationStateCache stateCache)
        {
            m_tweaksReader = tweaksReader;
            m_stateCache = stateCache;
        }

        public event Action<TweaksUpdatedEventArgs> TweaksChanged;

        public void CheckForChanges()
        {
            IDictionary<string, string> current = m_tweaksReader.ReadTweaks();
            IDictionary<string, string> last = m_stateCache.LastKnownTweaks;

            // A key counts as changed when it is added, removed or given different text: last
            // {a=1,b=2} and current {a=1,b=3,c=4} give b and c.
            var changedKeys = current.Keys.Union(last.Keys)
                .Where(key => !current.TryGetValue(key, out var now) || !last.TryGetValue(key, out var before) || now != before)
                .ToList();
            if (changedKeys.Count == 0)
            {
                return;
            }

            m_stateCache.LastKnownTweaks = current;
            TweaksChanged?.Invoke(new TweaksUpdatedEventArgs(changedKeys));
        }
    }
}
