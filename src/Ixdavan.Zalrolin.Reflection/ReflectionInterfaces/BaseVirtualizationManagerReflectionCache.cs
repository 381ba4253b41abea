/*
 * Base class for reflection caches that refresh on a background loop. A derived class runs one of
 * two loops on a thread, passing the scan action and an event that can wake it early.
 * UpdateLoopDelegate rescans on a timer with backoff; UpdateRemoteCachedReflectionLoopDelegate
 * scans only when signalled. Readers block on m_readyEventLocal through WaitForLocalReflection or
 * WaitForFirstReflection until it is set. Dispose raises m_disposing and interrupts
 * m_localReflectionUpdateThread, so a blocked wait ends with ThreadInterruptedException, which
 * both loops treat as a normal exit.
 */
using System;
using System.ServiceModel;
using System.Threading;
using Ixdavan.Infra;
using Ixdavan.Infra.Concurrency.Utils;
using Ixdavan.Infra.Log;
using Ixdavan.Zalrolin.Common.SiteControl;

namespace Ixdavan.Zalrolin.Reflection.ReflectionInterfaces
{
    public abstract class BaseVirtualizationManagerReflectionCache : IReflectionUpdateWaiter, IDisposable
    {
        /// <summary>
        /// Manual-reset: once set it stays signalled and releases every current and later waiter
        /// until it is reset. Nothing in this class sets it.
        /// </summary>
        protected readonly ManualResetEvent m_readyEventLocal = new ManualResetEvent(initialState: false);
        /// <summary>
        /// Auto-reset: SetReflectionIsReady signals it. Each signal releases a single waiter and
        /// then clears itself, so repeated Sets before a wait collapse into one.
        /// </summary>
        protected readonly AutoResetEvent m_workLocalEvent = new AutoResetEvent(initialState: false);

        /// <summary>
        /// Checked only at the top of each loop iteration. A loop blocked in a wait or a scan sees
        /// it only after that call returns or the thread is interrupted.
        /// </summary>
        protected bool m_disposing;
        protected readonly IReflectionLocksManager m_reflectionLocksManager;
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Dispose interrupts and joins only this thread, and only once it has been started.
        /// </summary>
        protected Thread m_localReflectionUpdateThread;
        protected IConcurrencyUtils m_concurrentSendReflectionsToPeers;

        protected BaseVirtualizationManagerReflectionCache(IConcurrencyUtils concurrencySendReflection, IReflectionLocksManager reflectionLocksManager)
        {
            m_reflectionLocksManager = reflectionLocksManager;
            m_concurrentSendReflectionsToPeers = concurrencySendReflection;
            m_disposing = false;
        }

        /// <summary>
        /// Scales the last scan's duration into the next sleep, then clamps it to the tweak range.
        /// The cast truncates elapsedSeconds before multiplying. With 12.7 s, multiplier 3, min 30
        /// and max 600, naive is 12*3=36 and the result stays 36. With 2.5 s, naive is 6 and the
        /// result rises to 30. Max is applied last, so if the minimum exceeds the maximum, the
        /// minimum wins.
        /// </summary>
        protected int CalculateSleepTimeInSeconds(double elapsedSeconds)
        {
            int reflectionIntervalMultiplier = GetReflectionIntervalMultiplier();
            int maximalReflectionScanIntervalInSeconds = GetMaximalReflectionScanIntervalInSeconds();
            int minimalReflectionScanIntervalInSeconds = GetMinimalReflectionScanIntervalInSeconds();

            int naiveResult = (int)elapsedSeconds * reflectionIntervalMultiplier;
            int result = Math.Min(maximalReflectionScanIntervalInSeconds, naiveResult);
            result = Math.Max(minimalReflectionScanIntervalInSeconds, result);

            s_logger.Info("Naive result is {0}, final result is {1}", naiveResult, result);
            return result;
        }

        /// <summary>
        /// Virtual so derived classes can replace the tweak-backed bounds. Each call queries Tweaks
        /// again, so a changed value is used from the next calculation.
        /// </summary>
        protected virtual int GetMinimalReflectionScanIntervalInSeconds()
        {
            int result = Tweaks.Get<ZTweaksRepository>().ZalrolinMinimalReflectionScanIntervalInSeconds.Value;
            return result;
        }

        protected virtual int GetMaximalReflectionScanIntervalInSeconds()
        {
            int result = Tweaks.Get<ZTweaksRepository>().ZalrolinMaximalReflectionScanIntervalInSeconds.Value;
            return result;
        }

        protected virtual int GetReflectionIntervalMultiplier()
        {
            int result = Tweaks.Get<ZTweaksRepository>().ZalrolinReflectionIntervalMultiplier.Value;
            return result;
        }

        /// <summary>
        /// Runs scanFunc repeatedly until disposal. After a successful scan it sleeps for the
        /// clamped interval times a further tweak factor. After a failed scan it sleeps for a fixed
        /// error delay and skips the timing step. Either sleep ends early when startScanEvent is
        /// signalled.
        /// </summary>
        protected void UpdateLoopDelegate(Action scanFunc, AutoResetEvent startScanEvent, string type)
        {
            try
            {
                while (!m_disposing)
                {
                    var start = DateTime.UtcNow;
                    s_logger.Info("Getting reflection type={0}...", type);
#pragma warning disable CA1031 // Do not catch general exception types
                    try
                    {
                        scanFunc();
                    }
                    catch (ThreadInterruptedException)
                    {
                        s_logger.Info("reflection type {0} caught ThreadInterruptedException in inner loop - exiting", type);
                        // Rethrown so the outer catch ends the loop. Otherwise the general handler
                        // below would treat an interrupt as a scan failure and retry.
                        throw;
                    }
                    catch (Exception ex)
                    {
                        // A communication failure only adds a log line; it then takes the same
                        // delay-and-retry path as every other exception.
                        var endpointCommunicationException = ex as CommunicationException;
                        if (endpointCommunicationException != null)
                        {
                            s_logger.Info("Failed to get remote reflection type = {0}", type);
                        }
                        int fetchReflectionErrorTimeoutSec = (int)Tweaks.Get<ZTweaksRepository>().ZalrolinVirtualizationManagerReflectionExceptionDelayInSec;
                        // The tweak is in seconds and WaitOne takes milliseconds. A signal on
                        // startScanEvent cuts the delay short.
                        startScanEvent.WaitOne(fetchReflectionErrorTimeoutSec * 1000);
                        // Skips the duration measurement, so a failed scan never feeds the backoff
                        // calculation.
                        continue;
                    }
#pragma warning restore CA1031 // Do not catch general exception types
                    var elapsedSeconds = (DateTime.UtcNow - start).TotalSeconds;
                    s_logger.Info("Duration: {0} seconds", elapsedSeconds);

                    var suggestedWaitTimeInSeconds = CalculateSleepTimeInSeconds(elapsedSeconds);

                    var fetchReflectionSecsMultiplierIntervalFactor = (int)Tweaks.Get<ZTweaksRepository>().ReflectionUpdaterWaitIntervalInSeconds;
                    // Example: a suggested 36 s with factor 1 waits 36000 ms. WaitOne returns true
                    // if startScanEvent woke it before the timeout and false if the time ran out;
                    // either way the loop moves on to the next scan.
                    var succeeded = startScanEvent.WaitOne(suggestedWaitTimeInSeconds * 1000 * fetchReflectionSecsMultiplierIntervalFactor);
                    s_logger.Info("done waiting. Signaled={0}", succeeded);
                }
            }
            catch (ThreadInterruptedException)
            {
                // Reached when Interrupt hits the thread during a wait, or when the inner catch
                // rethrows. The method then returns normally, ending the thread's work.
                s_logger.Info("reflection type {0} caught ThreadInterruptedException - exiting", type);
            }
            s_logger.Info("reflection type {0} exiting", type);
        }

        public void WaitForLocalReflection()
        {
            // Blocks with no timeout until m_readyEventLocal is set.
            m_readyEventLocal.WaitOne();
        }

        public void SetReflectionIsReady()
        {
            s_logger.Info("Update cached reflection was requested manually");
            // If m_workLocalEvent is the event passed as startScanEvent, this wakes the loop now
            // waiting on it, or the next one to wait.
            m_workLocalEvent.Set();
        }

        /// <summary>
        /// Event-driven variant: waits on startScanEvent with no timeout and scans once per signal.
        /// Exceptions from scanFunc other than an interrupt are not caught here; they leave the
        /// method and end the loop.
        /// </summary>
        protected void UpdateRemoteCachedReflectionLoopDelegate(Action scanFunc, AutoResetEvent startScanEvent, string type)
        {
            try
            {
                while (!m_disposing)
                {
                    startScanEvent.WaitOne();
                    s_logger.Info("Fetching Remote Reflection Thread was awaken");
                    scanFunc();
                }
            }
            catch (ThreadInterruptedException)
            {
                s_logger.Info("reflection type {0} caught ThreadInterruptedException in inner loop - exiting", type);
            }
        }

        /// <summary>
        /// Wait for first reflection to be filled.
        /// </summary>
        /// <param name="waitForFirstReflection">If false - wait up to 100 msec. if true - forever.</param>
        /// <returns>was in-time or not.</returns>
        public bool WaitForFirstReflection(bool waitForFirstReflection)
        {
            // Neither branch resets the manual-reset event, so once it is set every call returns
            // true at once.
            if (waitForFirstReflection)
            {
                return m_readyEventLocal.WaitOne();
            }
            return m_readyEventLocal.WaitOne(100);
        }

        public void Dispose()
        {
            // Calls the private overload with true; the false path does nothing.
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_disposing = true;
                // Unstarted threads are skipped because Thread.Join throws ThreadStateException on
                // a thread that was never started. Join waits at most one second, and if the
                // thread is still running it only logs a warning.
                if (m_localReflectionUpdateThread != null && !m_localReflectionUpdateThread.ThreadState.HasFlag(ThreadState.Unstarted))
                {
                    m_localReflectionUpdateThread.Interrupt();
                    if (!m_localReflectionUpdateThread.Join(1000))
                    {
                        s_logger.Warn("Local reflection thread did not exit in time");
                    }
                }
            }
        }
    }
}
