using System;
using System.Threading;

namespace Ixdavan.Infra.Concurrency.Utils
{
    /// <summary>
    /// Lets at most a given number of callers into a zone at once.
    /// </summary>
    public class ConcurrencyLimiter
    {
        private readonly SemaphoreSlim m_semaphore;

        public ConcurrencyLimiter(int maxConcurrency)
        {
            m_semaphore = new SemaphoreSlim(maxConcurrency, maxConcurrency);
        }

        /// <summary>
        /// Waits for room; disposing the result leaves the zone.
        /// </summary>
        public IDisposable EnterLimitedZone()
        {
            m_semaphore.Wait();
            return new Zone(m_semaphore);
        }

        private sealed class Zone : IDisposable
        {
            private SemaphoreSlim m_semaphore;

            public Zone(SemaphoreSlim semaphore)
            {
                m_semaphore = semaphore;
            }

            public void Dispose()
            {
                Interlocked.Exchange(ref m_semaphore, null)?.Release();
            }
        }
    }
}
