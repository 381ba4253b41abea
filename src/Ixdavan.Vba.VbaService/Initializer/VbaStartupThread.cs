/*
 * Runs the bootstrapper's construction, Register and Start on a named background thread, so the
 * caller returns at once. Stop aborts that thread. Dispose instead interrupts it, waits up to one
 * second for it to end, and then stops the bootstrapper if one was created. A
 * ThreadInterruptedException during startup is logged and ends the thread quietly, while any other
 * exception is logged and rethrown.
 */
using System;
using System.Threading;
using Ixdavan.Infra.Log;

namespace Ixdavan.Vba.VbaService.Initializer
{
    public class VbaStartupThread : IDisposable
    {
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        private readonly Thread m_thread;

        private VbaBootstraper m_vbaInitializer;

        public VbaStartupThread()
        {
            // As a background thread, it does not keep the process alive once the foreground
            // threads have ended.
            m_thread = new Thread(VbaStartupThreadFunc)
            {
                Name = "Vba Startup Thread",
                IsBackground = true
            };
        }
        
        public void Start()
        {
            s_logger.Info("Starting {0}...", m_thread.Name);
            m_thread.Start();
        }

        public void Stop()
        {
            s_logger.Info("Stopping {0}...", m_thread.Name);
            m_thread.Abort();
        }

        private void VbaStartupThreadFunc()
        {
            try
            {
                m_vbaInitializer = new VbaBootstraper(new Unity.UnityContainer());
                m_vbaInitializer.Register();
                m_vbaInitializer.Start();
            }
            catch (ThreadInterruptedException)
            {
                s_logger.Error($"{m_thread.Name} was interrupted during initialization, continue");
                return;
            }
            catch (Exception e)
            {
                s_logger.Error(e, "vba service failed to start");
                // Rethrowing leaves the exception unhandled on this thread, so it reaches the
                // AppDomain handler that BackupService installs before starting the thread.
                throw;
            }
        }
        
        public void Dispose()
        {
            Dispose(true);

            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!disposing)
                return;
            
            s_logger.Info("Dispose(true) called");

            // A thread that was never started is neither interrupted nor joined; after a Join that
            // times out, the bootstrapper is still stopped.
            if (!m_thread.ThreadState.HasFlag(ThreadState.Unstarted))
            {
                m_thread.Interrupt();

                var joinTimeoutMs = 1000; // 1 sec
                var joined = m_thread.Join(joinTimeoutMs);
                s_logger.Info("Thread.Join done, rc = {0}", joined);

                if (m_vbaInitializer != null)
                {
                    m_vbaInitializer.Stop();
                }
            }
        }
    }
}
