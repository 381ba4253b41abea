/*
 * Keeps the process-wide list of analytics source names and a started flag, shared through the
 * static Controller instance. Register, Start and Stop all take one lock, so each change to the
 * list or the flag happens together with its log line.
 */
using System;
using System.Collections.Generic;
using Ixdavan.Infra.Log;

namespace Ixdavan.Infra.Diagnostics.Analytics
{
    /// <summary>
    /// The process's analytics: the sources registered with it, and whether it is collecting.
    /// </summary>
    public class AnalyticsController
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        private readonly object m_lock = new object();
        private readonly List<string> m_registeredAnalytics = new List<string>();

        public static AnalyticsController Controller { get; } = new AnalyticsController();

        public bool IsStarted { get; private set; }

        public void Register(string name)
        {
            lock (m_lock)
            {
                // Duplicate names are ignored, so each source is listed once.
                if (!m_registeredAnalytics.Contains(name))
                {
                    m_registeredAnalytics.Add(name);
                }
            }
        }

        public void Start()
        {
            lock (m_lock)
            {
                IsStarted = true;
                // Names registered after this call show only in the next Start's log line; calling
                // Start again just logs again.
                s_logger.Info("Analytics started for {0}", string.Join(", ", m_registeredAnalytics));
            }
        }

        public void Stop()
        {
            lock (m_lock)
            {
                IsStarted = false;
                s_logger.Info("Analytics stopped");
            }
        }
    }
}
