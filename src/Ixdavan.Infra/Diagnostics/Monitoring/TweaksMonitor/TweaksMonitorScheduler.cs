/*
 * Drives TweaksMonitor on a timer. Start seeds the cache from the reader, then starts a timer
 * whose first check comes one interval later and repeats every interval; Dispose stops it. The
 * seeding only matters when this cache is the one the monitor compares against.
 */
using System;
using System.Threading;
using Ixdavan.Infra.Configuration.Tweaks.Interfaces;
using Ixdavan.Infra.Log;

namespace Ixdavan.Infra.Diagnostics.Monitoring.TweaksMonitor
{
    /// <summary>
    /// Runs the monitor's check once every interval. Start first takes the current tweaks as the
    /// ones last seen, so only later changes are reported.
    /// </summary>
    public class TweaksMonitorScheduler : IDisposable
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        private readonly ITweaksReader m_tweaksReader;
        private readonly ITweaksModificationStateCache m_stateCache;
        private readonly TweaksMonitor m_tweaksMonitor;
        private readonly TimeSpan m_interval;
        private Timer m_timer;

        public TweaksMonitorScheduler(ITweaksReader tweaksReader, ITweaksModificationStateCache stateCache,
            TweaksMonitor tweaksMonitor, TimeSpan interval)
        {
            m_tweaksReader = tweaksReader;
            m_stateCache = stateCache;
            m_tweaksMonitor = tweaksMonitor;
            m_interval = interval;
        }

        public void Start()
        {
            m_stateCache.LastKnownTweaks = m_tweaksReader.ReadTweaks();
            m_timer = new Timer(_ => Check(), null, m_interval, m_interval);
        }

        public void Dispose()
        {
            // Before Start there is no timer, and nothing happens.
            m_timer?.Dispose();
        }

        private void Check()
        {
            try
            {
                m_tweaksMonitor.CheckForChanges();
            }
            catch (Exception e)
            {
                // Failures are logged and dropped so the timer keeps firing, and the next tick
                // tries again.
                s_logger.Warn(e, "Checking the tweaks for changes failed");
            }
        }
    }
}
