/*
 * Runs the ExtensionRegistration program under mono as a child process and checks what it did
 * through the log lines of a VCenterStandInProcess and through fresh BasicsConnector/Basics
 * sessions. The ProgramFolder fixture is built once for the whole class: it copies the build
 * output to a temp folder, makes a TLS certificate with openssl and keeps its thumbprint. Every
 * test runs the program in that same folder, so its database persists across tests. Each test gets
 * its own server process, and reads after a run go through WithBasics, which logs in, reads and
 * logs out.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Threading;
using Ixdavan.Common.RolesAndPermissions;
using Ixdavan.Storage.Sqlite;
using Ixdavan.Zalrolin.Common;
using Ixdavan.Zalrolin.Common.Commands;
using VCenterConnectionLayer;
using Vim25Api;
using Xunit;

namespace Ixdavan.Tests
{
    /// <summary>
    /// ExtensionRegistration.exe run from a copy of its folder, and BasicsConnector/Basics,
    /// against the stand-in vCenter started for each test. In the collection of the other tests that
    /// make XmlSerializers, since Mono's configuration may fail when two threads read it first.
    /// </summary>
    [Collection("Vim25Xml")]
    public class ExtensionRegistrationTests : IClassFixture<ExtensionRegistrationTests.ProgramFolder>, IDisposable
    {
        private const string c_user = VCenterStandInProcess.User;
        private const string c_password = VCenterStandInProcess.Password;
        /// <summary>
        /// Given to openssl when the fixture exports the PFX; the program must get the same value,
        /// as seventh argument or stored in its database, to open the certificate.
        /// </summary>
        private const string c_certificatePassword = "cert-secret";
        /// <summary>
        /// Key of the registered extension, used to pick its lines out of the server log.
        /// </summary>
        private const string c_pluginKey = "com.ixdavan.plugin";

        private readonly ProgramFolder m_program;
        private readonly VCenterStandInProcess m_vcenter;

        public ExtensionRegistrationTests(ProgramFolder program)
        {
            m_program = program;
            // xUnit makes a new instance for each test, so every test starts a server with no
            // extension on it, and Dispose stops that server.
            m_vcenter = new VCenterStandInProcess();
        }

        public void Dispose()
        {
            m_vcenter.Dispose();
        }

        [Fact]
        public void RegisterPublishesEveryTaskWithItsTextsTheEventsPrivilegesAndThePluginServer()
        {
            // Arguments in order: verb, vCenter host, user, password, address and HTTPS port of
            // the plugin server, certificate password.
            var run = m_program.Run("Register", m_vcenter.Host, c_user, c_password, "127.0.0.1", "9669", c_certificatePassword);

            AssertPrinted(run, "Extension registration completed successfully");
            m_vcenter.WaitFor("tasks: 102, events: 8, privileges: 5");
            Assert.Contains(m_vcenter.Lines, l => l.Contains("extension 'com.ixdavan.plugin' registered,"));

            Extension extension = WithBasics((basics, connector) => connector.FindExtension());
            var taskIds = extension.taskList.Select(t => t.taskID).ToList();
            // Three distinct ids per entry of ExtensionTask.AllTasks; an id published twice would
            // lower the distinct count below that.
            Assert.Equal(ExtensionTask.AllTasks.Count * 3, taskIds.Distinct().Count());
            Assert.Contains("LocalSiteCreateProtectionGroup", taskIds);
            // ToDictionary throws on a repeated key, so a text key published twice in the task
            // resource also fails the test.
            var texts = extension.resourceList.Single(r => r.module == "task").data.ToDictionary(d => d.key, d => d.value);
            // Each task id needs both a label and a summary; the id is the failure message, naming
            // the task that lacks one.
            Assert.All(taskIds, id => Assert.True(texts.ContainsKey(id + ".label") && texts.ContainsKey(id + ".summary"), id));
            Assert.Equal("Create VPG", texts["RecoverySiteCreateProtectionGroup.label"]);

            var privileges = extension.resourceList.Single(r => r.module == "auth").data.Select(d => d.key).ToList();
            Assert.Contains("Ixdavan.ReadVpg", extension.privilegeList.Select(p => p.privID));
            Assert.All(extension.privilegeList, p => Assert.Contains(p.privID + ".label", privileges));
            Assert.All(extension.eventList, e => Assert.Contains(extension.resourceList.Single(r => r.module == "event").data, d => d.key == e.eventID + ".fullFormat"));

            ExtensionServerInfo server = Assert.Single(extension.server);
            Assert.Equal("https://127.0.0.1:9669/", server.url);
            // The server holds the thumbprint as colon-separated hex; with the colons removed it
            // must equal the Thumbprint of the PFX the fixture made.
            Assert.Equal(m_program.Thumbprint, server.serverThumbprint.Replace(":", ""));
        }

        [Fact]
        public void RegisterAgainReplacesTheExtensionAndUnregisterRemovesIt()
        {
            m_program.Run("Register", m_vcenter.Host, c_user, c_password, "127.0.0.1", "9669", c_certificatePassword);
            // The verb is accepted in lower case; only the port changes, so the registered URL
            // shows which run took effect.
            var again = m_program.Run("register", m_vcenter.Host, c_user, c_password, "127.0.0.1", "9443", c_certificatePassword);

            AssertPrinted(again, "Extension registration completed successfully");
            m_vcenter.WaitFor("server https://127.0.0.1:9443/");
            // Keeps the extension lines other than lookups; splitting "  extension
            // 'com.ixdavan.plugin' registered, ..." on spaces gives two empty strings first, so
            // index 4 is "registered,". The sequence shows a second Register removes the existing
            // extension before adding the new one.
            Assert.Equal(new[] { "registered,", "unregistered", "registered," },
                m_vcenter.Lines.Where(l => l.StartsWith("  extension '" + c_pluginKey + "' ") && !l.Contains("found")).Select(l => l.Split(' ')[4]));
            Assert.Equal("https://127.0.0.1:9443/", WithBasics((basics, connector) => basics.GetInstalledPluginUrl()));

            var unregister = m_program.Run("Unregister", m_vcenter.Host, c_user, c_password);

            AssertPrinted(unregister, "Extension unregistration completed successfully");
            Assert.False(WithBasics((basics, connector) => basics.IsPluginInstalled()));
        }

        /// <summary>
        /// The first value is the expected output text and the rest are arguments, with {host}
        /// filled in at run time: no arguments, an unknown verb, Register and Unregister with too
        /// few arguments, and a non-numeric port.
        /// </summary>
        [Theory]
        [InlineData("Usage: ExtensionRegistration <Register|Unregister>")]
        [InlineData("Usage: ExtensionRegistration <Register|Unregister>", "Install", "{host}", c_user, c_password)]
        [InlineData("Usage: ExtensionRegistration Register <VCenter IP>", "Register", "{host}", c_user, c_password, "127.0.0.1")]
        [InlineData("ExtensionRegistration Unregister <VCenter IP> <VCenter username> <VCenter password>", "Unregister", "{host}", c_user)]
        [InlineData("Cannot parse https port (6th parameter)", "Register", "{host}", c_user, c_password, "127.0.0.1", "https")]
        public void BadArgumentsPrintTheUsageAndContactNothing(string expected, params string[] args)
        {
            var run = m_program.Run(args.Select(a => a.Replace("{host}", m_vcenter.Host)).ToArray());

            Assert.Equal(0, run.ExitCode);
            AssertPrinted(run, expected);
            // Gives any request the program might have sent time to reach the log; a line of time,
            // word and "on" is what a received request looks like, and there must be none.
            Thread.Sleep(200);
            Assert.DoesNotContain(m_vcenter.Lines, l => Regex.IsMatch(l, @"^\d\d:\d\d:\d\d\.\d+ \w+ on "));
        }

        [Fact]
        public void AWrongPasswordIsLoggedAsAFailedLoginAndRegistersNothing()
        {
            var run = m_program.Run("Register", m_vcenter.Host, c_user, "wrong", "127.0.0.1", "9669", c_certificatePassword);

            // A refused login ends with a nonzero exit code, unlike the usage errors, and no
            // extension operation follows it.
            Assert.NotEqual(0, run.ExitCode);
            AssertPrinted(run, "Failed to log in to vCenter " + m_vcenter.Host + " as " + c_user);
            AssertPrinted(run, "VMBasicsInvalidCredentialsException");
            m_vcenter.WaitFor("login refused for user");
            Assert.DoesNotContain(m_vcenter.Lines, l => l.Contains("Extension on"));
        }

        [Theory]
        [InlineData(true, new string[0])]
        [InlineData(true, new[] { "  " })]
        [InlineData(false, new string[0])]
        public void WithoutACertificatePasswordTheStoredOneOpensTheCertificate(bool stored, string[] seventh)
        {
            // Null only deletes the stored row, leaving the program no password for the
            // certificate.
            m_program.StoreCertificatePassword(stored ? c_certificatePassword : null);

            // Run quotes every argument, so two spaces arrive as a seventh argument of their own,
            // which the program treats like a missing one.
            var run = m_program.Run(new[] { "Register", m_vcenter.Host, c_user, c_password, "127.0.0.1", "9669" }.Concat(seventh).ToArray());

            if (stored)
            {
                AssertPrinted(run, "Extension registration completed successfully");
                Assert.Equal(m_program.Thumbprint, WithBasics((basics, connector) => connector.FindExtension()).server[0].serverThumbprint.Replace(":", ""));
            }
            else
            {
                // With no password anywhere, registration fails with exit code 1 and installs
                // nothing.
                AssertPrinted(run, "Extension registration/unregistration failed");
                Assert.Equal(1, run.ExitCode);
                Assert.False(WithBasics((basics, connector) => basics.IsPluginInstalled()));
            }
        }

        [Fact]
        public void BasicsConnectsByPasswordOrCookieReadsTheServerAndKeepsTheExtension()
        {
            var connector = new BasicsConnector("by-password", m_vcenter.Host);
            var basics = new Basics(m_vcenter.Host, connector);
            basics.Connect(c_user, c_password);
            ManagedObjectReference propertyCollector = connector.PropertyCollector;
            try
            {
                Assert.True(basics.TestConnectivity(propertyCollector));
                // Version, API version, build and time as the server process reports them; the
                // time must be within a minute of now, and the name is the local host name because
                // the server runs on this machine.
                Assert.Equal("7.0.3", basics.GetServerVersion());
                Assert.Equal("7.0.3.0", connector.GetServerApiVersion());
                Assert.Equal("1000003", basics.GetServerBuildNumber());
                Assert.NotEqual(Guid.Empty, basics.GetServerGuid());
                Assert.InRange(basics.GetServerTime(), DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow.AddMinutes(1));
                Assert.Equal(Dns.GetHostName(), basics.GetServerName());

                // Session cookie of the password login; the second connection presents it instead
                // of credentials and gets the same user.
                Cookie cookie = connector.GetCookies(new Uri(connector.VimUrl))["vmware_soap_session"];
                var byCookie = new BasicsConnector("by-cookie", m_vcenter.Host);
                var basicsByCookie = new Basics(m_vcenter.Host, byCookie);
                basicsByCookie.Connect(cookie);
                Assert.Equal(c_user, basicsByCookie.GetCurrentUserSession().userName);

                Assert.False(basics.IsPluginInstalled());
                var repository = new PrivilegesRepository();
                // Registers directly through Basics: one task and its label, one event without
                // texts, privilege groups and resources from PrivilegesRepository, a version, a
                // URL and a thumbprint.
                basics.RegisterPlugin(new[] { "LocalSiteClone" }, new[] { new KeyValuePair<string, string>("LocalSiteClone.label", "Clone") },
                    new[] { "com.ixdavan.plugin.event.VpgAlertRaised" }, new KeyValuePair<string, string>[0],
                    repository.GetPrivilegeGroupsAndIds(), repository.GetPrivilegeResources(), new IxdavanVersion(9, 5, 2, 180),
                    "https://127.0.0.1:9669/", "AA:BB");
                Assert.True(basicsByCookie.IsPluginInstalled());
                Assert.Equal("9.5.2.180", byCookie.FindExtension().version);
                Assert.Equal("https://127.0.0.1:9669/", basicsByCookie.GetInstalledPluginUrl());
                basicsByCookie.UnregisterPlugin();
                // Removal through the cookie session is seen through the password session.
                Assert.False(basics.IsPluginInstalled());
            }
            finally
            {
                basics.Disconnect();
            }

            // After Disconnect the old property collector reference no longer answers, and the
            // server logs the logout.
            Assert.False(basics.TestConnectivity(propertyCollector));
            m_vcenter.WaitFor("logged out");
        }

        /// <summary>
        /// On failure the message carries the exit code, the whole output and every server log
        /// line.
        /// </summary>
        private void AssertPrinted((int ExitCode, string Output) run, string text)
        {
            Assert.True(run.Output.Contains(text), "'" + text + "' not in the output (exit code " + run.ExitCode + "):\n" + run.Output +
                "\nThe stand-in vCenter printed:\n" + string.Join("\n", m_vcenter.Lines));
        }

        /// <summary>
        /// One password session per read, closed in finally so a throwing read leaves no session
        /// open.
        /// </summary>
        private T WithBasics<T>(Func<Basics, BasicsConnector, T> read)
        {
            var connector = new BasicsConnector("test", m_vcenter.Host);
            var basics = new Basics(m_vcenter.Host, connector);
            basics.Connect(c_user, c_password);
            try
            {
                return read(basics, connector);
            }
            finally
            {
                basics.Disconnect();
            }
        }

        /// <summary>
        /// A copy of the program's build output in a folder of its own (its database, its TLS certificate
        /// made with openssl), run with mono.
        /// </summary>
        public class ProgramFolder : IDisposable
        {
            public ProgramFolder()
            {
                Folder = Path.Combine(Path.GetTempPath(), "extreg-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(Folder);
                // Database and PFX files of the build are skipped, so the program starts without
                // the build's database and finds only the certificate made below.
                foreach (string file in Directory.GetFiles(BuildOutput("build/bin/ExtensionRegistration")).Where(f => !f.EndsWith(".db") && !f.EndsWith(".pfx")))
                {
                    File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));
                }

                Exec("openssl", "req -x509 -newkey rsa:2048 -nodes -keyout key.pem -out cert.pem -subj /CN=127.0.0.1 -days 1");
                // Writes the PFX the program loads, protected with c_certificatePassword; key and
                // certificate encryption and the MAC algorithm are set explicitly instead of
                // openssl's defaults.
                Exec("openssl", "pkcs12 -export -in cert.pem -inkey key.pem -out zalrolinHttpsCert.pfx -passout pass:" + c_certificatePassword +
                    " -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1");
                Thumbprint = new X509Certificate2(Path.Combine(Folder, "zalrolinHttpsCert.pfx"), c_certificatePassword).Thumbprint;
            }

            public string Folder { get; }

            public string Thumbprint { get; }

            /// <summary>
            /// The net48 output in a bin folder of the repository, in the tests' configuration.
            /// </summary>
            public static string BuildOutput(string binFolder)
            {
                var testBin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/'));
                var root = testBin;
                while (!File.Exists(Path.Combine(root.FullName, "Ixdavan.sln")))
                {
                    root = root.Parent;
                }

                // Example: a test output folder ending in bin/Debug/net48 gives
                // build/bin/ExtensionRegistration/Debug/net48 under the folder holding
                // Ixdavan.sln; the trailing slash is trimmed first so Name and Parent are those
                // last two folders.
                return Path.Combine(root.FullName, binFolder, testBin.Parent.Name, testBin.Name);
            }

            public void StoreCertificatePassword(string password)
            {
                var database = new SqliteDatabase(Path.Combine(Folder, "zalrolin.db"), SqliteSchemas.Infra);
                // Removing the Tls row first means a previous call's password never remains.
                database.Execute("DELETE FROM certificates WHERE type = @type", "@type", "Tls");
                if (password != null)
                {
                    database.Execute("INSERT INTO certificates (type, password) VALUES (@type, @password)", "@type", "Tls", "@password", password);
                }
            }

            public (int ExitCode, string Output) Run(params string[] args)
            {
                // Every argument is wrapped in double quotes, so space-only arguments still reach
                // the program as arguments.
                return Exec("mono", "ExtensionRegistration.exe " + string.Join(" ", args.Select(a => "\"" + a + "\"")));
            }

            private (int ExitCode, string Output) Exec(string program, string arguments)
            {
                var start = new ProcessStartInfo(program, arguments)
                {
                    WorkingDirectory = Folder,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                };
                start.EnvironmentVariables["MONO_IOMAP"] = "all";
                using (var process = Process.Start(start))
                {
                    // Standard error is drained asynchronously while standard output is read to
                    // its end, so neither pipe fills and stalls the child.
                    var error = process.StandardError.ReadToEndAsync();
                    string output = process.StandardOutput.ReadToEnd();
                    // At most 120000 ms (two minutes); the returned text is standard output
                    // followed by standard error.
                    Assert.True(process.WaitForExit(120000), program + " did not end");
                    return (process.ExitCode, output + error.Result);
                }
            }

            public void Dispose()
            {
                Directory.Delete(Folder, true);
            }
        }
    }
}
