/*
 * Hosts the Windows service whose start and stop callbacks drive a background startup thread.
 * OnStart installs a process-wide handler that logs unhandled exceptions and flushes the log, then
 * lowers the process priority. It then creates and starts a VbaStartupThread, so the service
 * control manager gets control back before initialization finishes. OnStop stops that thread if
 * OnStart ever created it.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceProcess;
using Ixdavan.Infra;
using Ixdavan.Infra.Log;
using Ixdavan.Vba.VbaService.Initializer;

namespace Ixdavan.Vba.VbaService
{
    public class BackupService : ServiceBase
    {
        /// <summary>
        /// Assigned only in OnStart, so it stays null if the service is stopped before being
        /// started; the null check in OnStop covers that case.
        /// </summary>
        private VbaStartupThread m_vbaThread;
        private static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        private IContainer components = null;

        public BackupService()
        {
            InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {
            s_logger.Debug("backup service is started");

            SetUnhandledExceptionEventHandler();

            // The priority class applies to the whole process, so every thread the startup work
            // creates later also runs below normal.
            Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.BelowNormal;

            m_vbaThread = new VbaStartupThread();
            m_vbaThread.Start();
        }

        protected override void OnStop()
        {
            s_logger.Debug("backup service is stopped");
            if (m_vbaThread != null)
            {
                m_vbaThread.Stop();
            }
        }

        private static void SetUnhandledExceptionEventHandler()
        {
            AppDomain.CurrentDomain.UnhandledException += (sender, args) =>
            {
                var e = args.ExceptionObject as Exception;
                if (e != null)
                {
                    s_logger.Error(e, "Unhandled exception occurred in VBA");
                }
                else
                {
                    s_logger.Error($"Unhandled exception of non-exception type {args.ExceptionObject.GetType()}");
                }
                // Flushing here writes out buffered entries before the runtime ends the process
                // after an unhandled exception.
                LogManager.Flush();
            };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ServiceName = "Ixdavan Virtual Backup Appliance";
        }
    }
}
