/*
 * Asks NLog for every file target, renders each target's file name into a full path, and then, in
 * that file's folder, deletes files whose names start with its base name and that were last
 * written before now minus MaxAge. Start hands the sweep to a thread-pool timer, and Dispose stops
 * that timer. RemoveObsoleteLogs can also be called directly. A file that cannot be read or
 * deleted is logged as a warning, and the sweep goes on to the next file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using NLog;
using NLog.Targets;
using Ixdavan.Infra.Log;
using LogManager = Ixdavan.Infra.Log.LogManager;
using Logger = Ixdavan.Infra.Log.Logger;

namespace Ixdavan.Infra
{
    /// <summary>
    /// Removes the program's old log files: once on Start and then every hour, each file of a log
    /// file's name (its archives included) in the folders the logging configuration writes to that
    /// was last written more than MaxAge ago.
    /// </summary>
    public class ObsoleteLogMonitor : IDisposable
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        public static readonly TimeSpan MaxAge = TimeSpan.FromDays(14);
        private static readonly TimeSpan s_checkInterval = TimeSpan.FromHours(1);

        private Timer m_timer;

        public void Start()
        {
            // A due time of zero runs the first sweep at once, on a pool thread. Later sweeps
            // follow every s_checkInterval.
            m_timer = new Timer(_ => RemoveObsoleteLogs(), null, TimeSpan.Zero, s_checkInterval);
        }

        public void Dispose()
        {
            m_timer?.Dispose();
        }

        public void RemoveObsoleteLogs()
        {
            // The cutoff is taken once per sweep. For example, with MaxAge at 14 days, a sweep
            // running on day 20 at noon deletes files last written before day 6 at noon.
            DateTime oldest = DateTime.UtcNow - MaxAge;
            foreach (string logFile in GetLogFiles())
            {
                string folder = Path.GetDirectoryName(logFile);
                if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                {
                    continue;
                }

                // The pattern is the base name followed by "*". For "app.log" it matches "app.log"
                // and archives such as "app.1.log", and it also matches any other name that starts
                // with "app".
                foreach (string file in Directory.GetFiles(folder, Path.GetFileNameWithoutExtension(logFile) + "*"))
                {
                    try
                    {
                        if (File.GetLastWriteTimeUtc(file) < oldest)
                        {
                            File.Delete(file);
                            s_logger.Info("Removed obsolete log file {0}", file);
                        }
                    }
                    catch (Exception e)
                    {
                        // The try sits inside the loop, so one file that is locked or missing
                        // costs only that file.
                        s_logger.Warn(e, "Removing obsolete log file {0} failed", file);
                    }
                }
            }
        }

        private static IEnumerable<string> GetLogFiles()
        {
            var configuration = NLog.LogManager.Configuration;
            if (configuration == null)
            {
                return Enumerable.Empty<string>();
            }

            // FileName is a layout, and rendering it against an empty event gives one concrete
            // path per target. GetFullPath resolves relative names against the current directory.
            // Distinct keeps a folder from being swept twice for targets that write the same file.
            return configuration.AllTargets.OfType<FileTarget>()
                .Select(target => Path.GetFullPath(target.FileName.Render(LogEventInfo.CreateNullEvent())))
                .Distinct()
                .ToList();
        }
    }
}
