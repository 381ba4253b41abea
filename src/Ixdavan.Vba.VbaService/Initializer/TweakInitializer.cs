/*
 * Chooses where configuration tweaks come from and loads them into the static Tweaks store.
 * Whichever source is chosen is registered in the container as both ITweaksReader and
 * ITweaksWriter. A marker file next to the executable forces file-based tweaks. Otherwise tweaks
 * are read from the database, and a scheduler is started that reloads them when they change. Any
 * exception on the database path falls back to the files, so a database outage does not stop
 * startup as long as the files load.
 */
using System;
using System.IO;
using Unity;
using Ixdavan.Infra;
using Ixdavan.Infra.Configuration.Tweaks;
using Ixdavan.Infra.Configuration.Tweaks.Interfaces;
using Ixdavan.Infra.Configuration.Tweaks.TweaksStores;
using Ixdavan.Infra.Diagnostics.Monitoring.TweaksMonitor;
using Ixdavan.Infra.Log;
using Ixdavan.Infra.Storage;
using Ixdavan.Infra.Storage.Configuration;

namespace Ixdavan.Vba.VbaService.Initializer
{
    public class TweakInitializer
    {
        protected static readonly Logger s_logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Both readers wrap the same storage. The one created with the extra false argument is
        /// used for the initial load, for the monitor and for reloads, while the other is the
        /// instance registered in the container.
        /// </summary>
        private static DbTweaksReaderWriter s_dbTweaksReaderWriter;
        private static DbTweaksReaderWriter s_dbTweaksReaderWriterWithoutRetryOnFailure;

        private static string ProcessDirectory =>
            Utils.GetProcessExecutableDirectoryName();

        public static void InitTweak(IUnityContainer container)
        {
            if (ShouldUseTweaksFile())
            {
                InitializeTweaksFromFile(container);
            }
            else
            {
                try
                {
                    InitializeTweaksFromDb(container);

                    // Runs only after a successful database load, because it reads
                    // TweaksMonitorTimeoutInSeconds from the loaded tweaks. If it throws, the
                    // catch below reloads from file even though the database load already
                    // succeeded.
                    InitializeTweaksMonitorScheduler(container);
                }
                catch (Exception e)
                {
                    s_logger.Error(e, "InitializeTweaksFromDb failed , loading tweaks from file");
                    InitializeTweaksFromFile(container);
                }
            }
        }

        private static void InitializeTweaksFromDb(IUnityContainer unityContainer)
        {
            var storageProperties = PersistentStorageProperties.Read();

            var infraDbStorage = StoragePropertiesExtensions.CreateInfraDbStorage(storageProperties);

            s_logger.Info($"Reading tweaks from database");
            s_dbTweaksReaderWriter = DbTweaksReaderWriter.Create(infraDbStorage);
            s_dbTweaksReaderWriterWithoutRetryOnFailure = DbTweaksReaderWriter.Create(infraDbStorage, false);

            unityContainer.RegisterInstance(typeof(ITweaksReader), s_dbTweaksReaderWriter);
            unityContainer.RegisterInstance(typeof(ITweaksWriter), s_dbTweaksReaderWriter);

            Tweaks.Load(s_dbTweaksReaderWriterWithoutRetryOnFailure);
        }

        private static void InitializeTweaksMonitorScheduler(IUnityContainer unityContainer)
        {
            ITweaksModificationStateCache tweaksModificationStateCache = new TweaksModificationStateCache();
            var tweaksMonitor = new TweaksMonitor(s_dbTweaksReaderWriterWithoutRetryOnFailure, tweaksModificationStateCache);

            var tweaksMonitorTimeout = TimeSpan.FromSeconds(Tweaks.Get<ZTweaksRepository>().TweaksMonitorTimeoutInSeconds);
            var tweaksMonitorScheduler = new TweaksMonitorScheduler(
                s_dbTweaksReaderWriterWithoutRetryOnFailure, 
                tweaksModificationStateCache,
                tweaksMonitor,
                tweaksMonitorTimeout);

            tweaksMonitor.TweaksChanged += (TweaksUpdatedEventArgs args) =>
            {
                s_logger.Info("Updating tweaks from database");
                // Each change notification unloads the entire store and reloads all of it from the
                // database reader, not just the changed entries.
                Tweaks.Unload();
                Tweaks.Load(s_dbTweaksReaderWriterWithoutRetryOnFailure);
            };

            tweaksMonitorScheduler.Start();
            unityContainer.RegisterInstance(tweaksMonitorScheduler);
        }

        private static bool ShouldUseTweaksFile()
        {
            // Only whether enable.tweaks exists matters; its contents are never read.
            var tweaksFilePath = Path.Combine(ProcessDirectory, "enable.tweaks");

            return File.Exists(tweaksFilePath);
        }

        private static void InitializeTweaksFromFile(IUnityContainer unityContainer)
        {
            s_logger.Info("Reading tweaks files from {0}", ProcessDirectory);

            var tweaksFilePath = Path.Combine(ProcessDirectory, "tweaks.txt");
            var tweaksExtensionFilePath = Path.Combine(ProcessDirectory, "tweaks_extension.txt");

            // Both paths are resolved against the executable's directory rather than the working
            // directory, so a service started from elsewhere still finds these files.
            var fileTweaksReaderWriter = FileTweaksReaderWriter.Create(tweaksFilePath, tweaksExtensionFilePath, null);

            unityContainer.RegisterInstance(typeof(ITweaksReader), fileTweaksReaderWriter);
            unityContainer.RegisterInstance(typeof(ITweaksWriter), fileTweaksReaderWriter);

            Tweaks.Load(fileTweaksReaderWriter);
        }
    }
}
