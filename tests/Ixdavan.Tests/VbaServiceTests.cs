/*
 * Starts the VBA service through VbaBootstraper against a SQLite tweaks database and tweak text
 * files in the test's base directory. The tests check which tweak source wins, that the WCF ping
 * and Web API endpoints answer and close on Stop, that the tweaks monitor reports only changed
 * keys, and that old log files are removed. The constructor and Dispose both delete the tweak
 * files and the database, so each test starts and ends without them. Dispose also disposes any
 * registered monitor scheduler and unloads Tweaks, which is static state shared with other classes
 * in the "Tweaks" collection. Helpers write tweak rows, probe endpoints and pick free ports.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using Unity;
using Xunit;
using Ixdavan.Infra;
using Ixdavan.Infra.Configuration.Tweaks.Interfaces;
using Ixdavan.Infra.Configuration.Tweaks.TweaksStores;
using Ixdavan.Infra.Diagnostics.Analytics;
using Ixdavan.Infra.Diagnostics.Monitoring.TweaksMonitor;
using Ixdavan.Infra.Storage.Configuration;
using Ixdavan.Storage.Sqlite;
using Ixdavan.Vba.VbaService.Initializer;
using Ixdavan.Vba.VbaService.Interfaces;
using Ixdavan.VbaComm.ServiceContract;

namespace Ixdavan.Tests
{
    /// <summary>
    /// xUnit does not run classes in the same collection in parallel. This keeps the static Tweaks
    /// state and the shared files in the base directory from being changed by two tests at once.
    /// </summary>
    [Collection("Tweaks")]
    public class VbaServiceTests : IDisposable
    {
        private static readonly string s_folder = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// The database sits at the default file name in the base directory, where the bootstrapper
        /// is expected to open it and where Cleanup deletes it.
        /// </summary>
        private static readonly string s_database = Path.Combine(s_folder, PersistentStorageProperties.DefaultDatabaseFileName);
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets an empty container.
        /// </summary>
        private readonly UnityContainer m_container = new UnityContainer();

        static VbaServiceTests()
        {
            // Mono's WCF and Web API hosts each hold pool threads while they wait for requests;
            // enough threads at hand keep them, and the tests running beside them, from waiting on the pool.
            ThreadPool.SetMinThreads(64, 64);
        }

        public VbaServiceTests()
        {
            // Removes files left behind by an earlier run that ended before Dispose.
            Cleanup();
        }

        public void Dispose()
        {
            // A scheduler is only registered when the tweaks come from the database. The check
            // keeps Resolve from being asked for a type the container never received.
            if (m_container.IsRegistered<TweaksMonitorScheduler>())
            {
                m_container.Resolve<TweaksMonitorScheduler>().Dispose();
            }

            // The scheduler is disposed first, so it is no longer running when its database file
            // is deleted.
            Cleanup();
            Tweaks.Unload();
        }

        [Fact]
        public void ServiceStartsOnDatabaseTweaksAnswersPingOverWcfAndStopClosesIt()
        {
            // Picks an unused port up front so the WCF host can bind it and the test can call it.
            int port = FreePort();
            // The port is written before Register, because the bootstrapper reads its tweaks while
            // registering.
            WriteDatabaseTweak("t_vbaPort", port.ToString());

            var bootstraper = new VbaBootstraper(m_container);
            bootstraper.Register();
            bootstraper.Start();

            Assert.IsType<DbTweaksReaderWriter>(m_container.Resolve<ITweaksReader>());
            Assert.NotNull(m_container.Resolve<IContentManager>());
            Assert.NotNull(m_container.Resolve<ISearchManager>());
            // Both manager interfaces must resolve to one shared instance, not two separate
            // objects.
            Assert.Same(m_container.Resolve<IJflrVmBasedManager>(), m_container.Resolve<IJFlrDownloadManager>());
            Assert.True(AnalyticsController.Controller.IsStarted);
            Assert.Equal("pong: hello", Ping(port));

            bootstraper.Stop();
            Assert.False(AnalyticsController.Controller.IsStarted);
            // After Stop nothing listens on the port. Any CommunicationException subtype is
            // accepted, such as a missing endpoint.
            Assert.ThrowsAny<CommunicationException>(() => Ping(port));
        }

        /// <summary>
        /// Rows: the enable file alone selects the files; a broken database selects the files even
        /// without it; neither selects the database.
        /// </summary>
        [Theory]
        [InlineData(true, false, "file")]
        [InlineData(false, true, "file")]
        [InlineData(false, false, "database")]
        public void TweaksComeFromTheFilesWhenEnabledOrTheDatabaseFails(bool enableFile, bool breakDatabase, string expectedSource)
        {
            WriteDatabaseTweak("t_vbaPort", "1001");
            // The file and the database hold different ports (1002 against 1001), so the value
            // read shows which source was used.
            File.WriteAllText(Path.Combine(s_folder, "tweaks.txt"), "t_vbaPort=1002\n");
            File.WriteAllText(Path.Combine(s_folder, "tweaks_extension.txt"), "t_vbaContentControllerBaseAddress=http://localhost:1/x\n");
            if (enableFile)
            {
                File.WriteAllText(Path.Combine(s_folder, "enable.tweaks"), "");
            }
            if (breakDatabase)
            {
                // Overwriting the database with plain text makes opening it as SQLite fail, which
                // forces the fallback to the files.
                File.WriteAllText(s_database, "this is not a database, only text long enough to fill a header page");
            }

            TweakInitializer.InitTweak(m_container);

            var tweaks = Tweaks.Get<ZTweaksRepository>();
            Assert.Equal(expectedSource == "file" ? 1002 : 1001, tweaks.VbaPort.Value);
            Assert.Equal(expectedSource == "file" ? "http://localhost:1/x" : "http://localhost:9180/content", tweaks.VbaContentControllerBaseAddress.Value);
            // The writer type and the presence of a monitor scheduler both follow the chosen
            // source: a file writer only for files, a scheduler only for the database.
            Assert.Equal(expectedSource == "file", m_container.Resolve<ITweaksWriter>() is FileTweaksReaderWriter);
            Assert.Equal(expectedSource == "database", m_container.IsRegistered<TweaksMonitorScheduler>());
        }

        [Fact]
        public void WebApiTweakPublishesTheFiveServicesAndStopClosesThem()
        {
            string[] keys = { "t_vbaContentControllerBaseAddress", "t_vbaSearchControllerBaseAddress", "t_vbaJflrVmBaseAddress", "t_vbaJflrDownloadAddress", "t_vbaFlrControllerBaseAddress" };
            // Each of the five services gets its own free port, so every address can be probed
            // separately.
            string[] addresses = keys.Select(key => $"http://localhost:{FreePort()}/vba").ToArray();
            File.WriteAllText(Path.Combine(s_folder, "enable.tweaks"), "");
            // The tweak file holds one key=address line per service, plus the Web API switch and a
            // separate free WCF port.
            File.WriteAllLines(Path.Combine(s_folder, "tweaks.txt"), keys.Select((key, i) => $"{key}={addresses[i]}")
                .Concat(new[] { "t_publishVbaServicesUsingWebApi=1", $"t_vbaPort={FreePort()}" }));

            var bootstraper = new VbaBootstraper(m_container);
            bootstraper.Register();
            bootstraper.Start();

            // Only the FLR controller's contract has an operation (IPing.Ping); every address answers.
            Assert.Equal(new[] { 404, 404, 404, 404, 204 }, addresses.Select(address => Get(address + "/Ping")).ToArray());
            // An unknown operation on a running host must also give 404. This shows that the 404s
            // above come from live hosts, not closed ports.
            Assert.Equal(404, Get(addresses[4] + "/NoSuchOperation"));

            bootstraper.Stop();
            // A stopped host sends no HTTP response. Get only catches WebExceptions that carry a
            // response, so this one propagates.
            Assert.Throws<WebException>(() => Get(addresses[4] + "/Ping"));
        }

        [Fact]
        public void TweaksMonitorReportsOnlyChangedKeys()
        {
            // Builds the reader, cache and monitor by hand so that CheckForChanges can be called
            // directly, without waiting for a timer.
            var database = new SqliteDatabase(s_database, SqliteSchemas.Infra);
            var reader = DbTweaksReaderWriter.Create(database, false);
            var cache = new TweaksModificationStateCache();
            var monitor = new TweaksMonitor(reader, cache);
            var reports = new System.Collections.Generic.List<string>();
            // Each event is recorded as its changed keys joined by commas, so the order and
            // grouping of reports can be asserted.
            monitor.TweaksChanged += args => reports.Add(string.Join(",", args.ChangedKeys));
            WriteDatabaseTweak("a", "1");
            WriteDatabaseTweak("b", "1");
            // With a one-hour interval the scheduler does not fire during the test, so only the
            // explicit checks below raise events.
            new TweaksMonitorScheduler(reader, cache, monitor, TimeSpan.FromHours(1)).Start();

            // The first check raises no event, since reports ends up holding only the two later
            // entries.
            monitor.CheckForChanges();
            WriteDatabaseTweak("b", "2");
            monitor.CheckForChanges();
            database.Execute("DELETE FROM tweaks WHERE key = @key", "@key", "a");
            monitor.CheckForChanges();

            // Updating "b" from 1 to 2 reports "b", and deleting row "a" reports "a". Unchanged
            // keys never appear in a report.
            Assert.Equal(new[] { "b", "a" }, reports);
        }

        [Fact]
        public void ObsoleteLogMonitorRemovesOnlyTheProgramsOldLogFiles()
        {
            // Takes the log path from the single NLog file target, rendered with a null event.
            // This assumes the configuration has exactly one file target.
            string logFile = NLog.LogManager.Configuration.AllTargets.OfType<NLog.Targets.FileTarget>().Single()
                .FileName.Render(NLog.LogEventInfo.CreateNullEvent());
            string logs = Path.GetDirectoryName(logFile);
            string program = Path.GetFileNameWithoutExtension(logFile);
            Directory.CreateDirectory(logs);
            // Two files share the program's name and one belongs to another program, so the test
            // can show that age alone does not decide removal.
            string old = Path.Combine(logs, program + ".1.log");
            string recent = Path.Combine(logs, program + ".2.log");
            string other = Path.Combine(logs, "other-program.log");
            foreach (var file in new[] { old, recent, other })
            {
                File.WriteAllText(file, "log");
                // All three files are first dated one hour past MaxAge.
                File.SetLastWriteTimeUtc(file, DateTime.UtcNow - ObsoleteLogMonitor.MaxAge - TimeSpan.FromHours(1));
            }
            // The second file is moved to one hour inside MaxAge, so only its age separates it
            // from the first.
            File.SetLastWriteTimeUtc(recent, DateTime.UtcNow - ObsoleteLogMonitor.MaxAge + TimeSpan.FromHours(1));

            new ObsoleteLogMonitor().RemoveObsoleteLogs();

            // Only the program's old file is removed. The recent one and the other program's file
            // stay, even though the latter is past MaxAge.
            Assert.Equal(new[] { false, true, true }, new[] { old, recent, other }.Select(File.Exists).ToArray());
            File.Delete(recent);
            File.Delete(other);
        }

        /// <summary>
        /// INSERT OR REPLACE overwrites an existing key, so writing "b" twice leaves only its
        /// second value. Each call opens its own SqliteDatabase on the shared file.
        /// </summary>
        private static void WriteDatabaseTweak(string key, string value)
        {
            new SqliteDatabase(s_database, SqliteSchemas.Infra).Execute(
                "INSERT OR REPLACE INTO tweaks (key, value) VALUES (@key, @value)", "@key", key, "@value", value);
        }

        private static string Ping(int port)
        {
            // Builds a basic HTTP client for the ping contract at /IVbaPing on the given port.
            var factory = new ChannelFactory<IVbaPing>(new BasicHttpBinding(), new EndpointAddress($"http://localhost:{port}/IVbaPing"));
            try
            {
                return factory.CreateChannel().Ping("hello");
            }
            finally
            {
                // Abort tears the factory down without a graceful close, both after a reply and
                // after a failed call, so a stopped host cannot hang the test.
                factory.Abort();
            }
        }

        /// <summary>
        /// Returns the HTTP status code of a GET. Error statuses arrive as a WebException that
        /// carries a response, and the code is read from that response. A failure with no response,
        /// such as a refused connection, is rethrown to the caller.
        /// </summary>
        private static int Get(string url)
        {
            try
            {
                using (var response = (HttpWebResponse)WebRequest.Create(url).GetResponse())
                {
                    return (int)response.StatusCode;
                }
            }
            catch (WebException e) when (e.Response is HttpWebResponse)
            {
                using (var response = (HttpWebResponse)e.Response)
                {
                    return (int)response.StatusCode;
                }
            }
        }

        internal static int FreePort()
        {
            // Port 0 asks the operating system to pick an unused port. The listener is stopped at
            // once so the service can bind the port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static void Cleanup()
        {
            foreach (var name in new[] { "enable.tweaks", "tweaks.txt", "tweaks_extension.txt", PersistentStorageProperties.DefaultDatabaseFileName })
            {
                // File.Delete does nothing when the file is absent, so Cleanup works before the
                // first test and after any test.
                File.Delete(Path.Combine(s_folder, name));
            }
        }
    }
}
