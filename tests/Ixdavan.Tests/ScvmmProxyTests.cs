/*
 * Tests the SCVMM proxy provider against an in-memory SCVMM server. A class fixture creates one
 * process-wide provider on a free port, with a freshly made openssl certificate. The tests get
 * proxies either in the current AppDomain or in a new one, call through them, and reach the agent
 * and file services over HTTPS. They do so with a helper that opens a WCF channel to the fixture's
 * port. Tweaks are loaded from a temporary file around each action that needs them, and all these
 * tests share the non-parallel "Tweaks" collection.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Remoting;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using Ixdavan.HyperVAgent.Service;
using Ixdavan.Infra;
using Ixdavan.Infra.Communication.Certificates;
using Ixdavan.Infra.Communication.WCF;
using Ixdavan.Stubs.Scvmm;
using Ixdavan.Zalrolin.Common.VirtualizationManager.VCenter;
using Ixdavan.Zalrolin.Common.VirtualizationSettings;
using Ixdavan.Zalrolin.LocalInterfaces;
using Ixdavan.Zalrolin.MultiScvmmProxyInfrastracture;
using Ixdavan.Zalrolin.ScvmmServices.Scvmm;
using Ixdavan.Zalrolin.ScvmmServices.Scvmm.Agent;
using Ixdavan.Zalrolin.ScvmmServices.Scvmm.Agent.Policies;
using ScvmmBasics.Scvmm.Microsoft.Hosting.VirtualMachineManagement.DataContracts;
using Xunit;

namespace Ixdavan.Tests
{
    /// <summary>
    /// Tweaks are process-wide, and the SCVMM tests create and unload AppDomains: the collection runs
    /// alone, after the parallel ones.
    /// </summary>
    [CollectionDefinition("Tweaks", DisableParallelization = true)]
    public class TweaksCollection
    {
        /// <summary>
        /// Runs <paramref name="action"/> with the tweaks given (file lines) loaded, and unloads them after.
        /// </summary>
        public static void WithTweaks(string tweaks, Action action)
        {
            // Tweaks are read from a file, so the text is written to a fresh temporary one; lines
            // are separated by "\n", as the two-tweak string in the timeout test shows.
            var path = Path.GetTempFileName();
            File.WriteAllText(path, tweaks);
            try
            {
                Tweaks.Load(path);
                action();
            }
            finally
            {
                // Unloading in finally keeps a failing action from leaving its tweaks loaded for
                // the tests that follow.
                Tweaks.Unload();
                File.Delete(path);
            }
        }
    }

    /// <summary>
    /// Passed to both CreateProxyInNewDomain and GetProxyCurrentDomain; Serializable is what an
    /// object needs to be copied by value into another AppDomain.
    /// </summary>
    [Serializable]
    public class AnyScriptPolicy : IHostScriptPolicy
    {
    }

    /// <summary>
    /// The process-wide provider on a free port, with a certificate made by openssl; unbinds it at the end.
    /// </summary>
    public class ScvmmProviderFixture : IDisposable
    {
        public ScvmmProviderFixture()
        {
            // Registered as at a program's start, so its values are among those copied to a new domain.
            Tweaks.Get<ZTweaksRepository>();
            // The provider, the agent service and the file service all listen on this one port.
            Port = VbaServiceTests.FreePort();

            // A directory of its own for the openssl output, deleted once the certificate and key
            // are loaded into memory.
            var dir = Path.Combine(Path.GetTempPath(), "scvmm-cert-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            X509Certificate2 certificate;
            RSAParameters key;
            do
            {
                // Makes a self-signed RSA 2048 certificate for CN=localhost, valid for two days,
                // with an unencrypted PEM key. The next command packs it into a PFX protected by
                // the same password that CreateCertificateObject is given.
                FsImages.Run("openssl", $"req -x509 -newkey rsa:2048 -nodes -keyout {dir}/key.pem -out {dir}/cert.pem -days 2 -subj /CN=localhost");
                FsImages.Run("openssl", $"pkcs12 -export -out {dir}/cert.pfx -inkey {dir}/key.pem -in {dir}/cert.pem -passout pass:test -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1");
                certificate = CertificateGenerator.CreateCertificateObject(Path.Combine(dir, "cert.pfx"), "test");
                // The private parameters are exported only so the loop condition can inspect the
                // leading byte of each number.
                key = ((RSA)certificate.PrivateKey).ExportParameters(true);
            }
            // Mono's TLS provider closes every handshake for a key with one of these numbers starting with a zero
            // byte (Mono.Security writes them at their full length), so such a key is made anew.
            while (new[] { key.D, key.DP, key.DQ, key.InverseQ }.Any(number => number[0] == 0));
            Directory.Delete(dir, true);

            // One provider per process: a later GetInstance with a different port throws
            // ArgumentException, as the current-domain test checks.
            Provider = ScvmmProxyProvider.GetInstance("127.0.0.1", Port, certificate);
            // Accepts the self-signed certificate for every HTTPS call the process makes,
            // including the tests' own clients.
            ServicePointManager.ServerCertificateValidationCallback = (sender, cert, chain, errors) => true;
        }

        public int Port { get; }

        public ScvmmProxyProvider Provider { get; }

        public void Dispose()
        {
            // Undoes the certificate binding on the fixture's port.
            CertificateUtils.UnbindFromPort(Port);
        }
    }

    [Collection("Tweaks")]
    public class ScvmmProxyTests : IClassFixture<ScvmmProviderFixture>
    {
        private readonly ScvmmProviderFixture m_fixture;

        public ScvmmProxyTests(ScvmmProviderFixture fixture)
        {
            m_fixture = fixture;
        }

        [Fact]
        public void ProxyInNewDomainForwardsCallsAndExceptionsAndDisposeUnloadsIt()
        {
            InMemoryScvmm scvmm;
            // The served SCVMM has hosts hv1 and hv2; the VM starts on hv1 and powered off, as the
            // assertions that follow expect.
            var settings = ServeScvmm(out scvmm);
            var vm = new VMIdentifier(scvmm.AddVM(new VMInfo { Name = "web", HostName = "hv1" }));
            // Under Mono a port is held by one AppDomain, and the file service holds this one in the
            // test's domain: the new domain publishes no WCF agent service (the tweak travels there).
            TweaksCollection.WithTweaks("t_publishGuiUsingWebApi=1", () =>
            {
                AgentSiteService agent;
                var proxy = m_fixture.Provider.CreateProxyInNewDomain(settings, out agent, new AnyScriptPolicy());
                // The returned object wraps a remoting transparent proxy to the real proxy in the
                // new AppDomain; keeping it lets the test call that domain directly after
                // disposal.
                var inner = ((TransparentScvmmProxy)proxy).GetInnerProxy();
                Assert.True(RemotingServices.IsTransparentProxy(inner));
                Assert.True(proxy.IsConnected());

                Assert.Equal(new[] { "hv1", "hv2" }, proxy.GetAllHostReflections().Select(h => h.Name).OrderBy(n => n));
                Assert.False(proxy.IsVMOn(vm));
                proxy.StartVM(vm);
                proxy.MoveVMIntoHost(new HostIdentifier("hv2"), vm);
                Assert.True(proxy.IsVMOn(vm));
                // The in-memory SCVMM records the new status, so the calls went through the new
                // domain to the server.
                Assert.Equal("Running", scvmm.GetVM(vm.Id).Status);
                Assert.Equal(new HostIdentifier("hv2"), proxy.GetVMHost(vm));

                // An SCVMM failure comes back across the domain boundary as ScvmmException, with
                // the missing VM id in its message.
                var missing = Assert.Throws<ScvmmException>(() => proxy.GetVMName(new VMIdentifier("vm-404")));
                Assert.Contains("vm-404", missing.Message);

                agent.Ping();
                // Disposing the wrapper unloads the new domain, so both the inner proxy and the
                // agent, which lived there, now throw AppDomainUnloadedException.
                proxy.Dispose();
                Assert.Throws<AppDomainUnloadedException>(() => inner.IsConnected());
                Assert.Throws<AppDomainUnloadedException>(() => agent.Ping());
            });
        }

        [Fact]
        public void CurrentDomainProxyPublishesTheAgentServiceAndServesItsFilesOverHttps()
        {
            InMemoryScvmm scvmm;
            var settings = ServeScvmm(out scvmm);
            var vm = new VMIdentifier(scvmm.AddVM(new VMInfo { Name = "db", HostName = "hv1" }));
            AgentSiteService agent;
            var proxy = m_fixture.Provider.GetProxyCurrentDomain(settings, out agent, new AnyScriptPolicy());
            // In the current domain the provider returns the proxy itself, with no transparent
            // wrapper, and publishes the agent service under the domain's id on the fixture port.
            Assert.IsType<ScvmmProxy>(proxy);
            Call<IHyperVWcfAgentService>($"{AppDomain.CurrentDomain.Id}/agent", new HttpsBindingFactory(), a => a.Ping());

            AgentSiteService again;
            // The same settings return the cached proxy and no second agent, while other
            // credentials for the same host throw ArgumentException.
            Assert.Same(proxy, m_fixture.Provider.GetProxyCurrentDomain(settings, out again, new AnyScriptPolicy()));
            Assert.Null(again);
            Assert.Throws<ArgumentException>(() => m_fixture.Provider.GetProxyCurrentDomain(new ScvmmSettings(settings.Hostname, "other", "pw", "lab"), out again, new AnyScriptPolicy()));
            Assert.Throws<ArgumentException>(() => ScvmmProxyProvider.GetInstance("127.0.0.1", m_fixture.Port + 1));

            var package = Path.GetTempFileName();
            File.WriteAllBytes(package, new byte[] { 1, 2, 3, 250 });
            // The package becomes an SCVMM task named after the file and run against hv1, the VM's
            // host. The file service then serves the package under its file name, as the next call
            // shows.
            proxy.ChangeVirtualMachineIpByScript(vm, package);
            Assert.Contains(scvmm.GetTasks(), t => t.Name == "Run script " + Path.GetFileName(package) && t.ResultObjectID == "hv1");
            Call<IFileTransferServer>("files", new SecureHttpsBindingFactory(false), files =>
            {
                Assert.Equal(new byte[] { 1, 2, 3, 250 }, files.GetFile(Path.GetFileName(package)));
                // A name the file service does not hold comes back as a SOAP fault.
                Assert.ThrowsAny<FaultException>(() => files.GetFile("nothing.zip"));
            });
            File.Delete(package);
        }

        [Fact]
        public void ProxyCreationThatOutlastsItsTimeoutFails()
        {
            InMemoryScvmm scvmm;
            var settings = ServeScvmm(out scvmm);
            // Login takes 2 seconds while the tweak limits proxy creation to 1 second, so creation
            // must fail with the timeout message.
            scvmm.LoginDelay = TimeSpan.FromSeconds(2);
            TweaksCollection.WithTweaks("t_publishGuiUsingWebApi=1\nt_scvmmProxyCreationTimeoutInSec=1", () =>
            {
                AgentSiteService agent;
                var e = Assert.Throws<ScvmmException>(() => m_fixture.Provider.CreateProxyInNewDomain(settings, out agent, new AnyScriptPolicy()));
                Assert.Equal("Failed to connect to Scvmm due to timeout", e.Message);
            });
        }

        [Theory]
        [InlineData("t_publishGuiUsingWebApi=0", true)]
        [InlineData("t_publishGuiUsingWebApi=1", false)]
        public void AgentServiceIsPublishedUnlessTheGuiUsesWebApi(string tweak, bool published)
        {
            TweaksCollection.WithTweaks(tweak, () =>
            {
                // The second argument, 9001 or 9002, differs between the two cases and becomes the
                // first path segment of the agent address, as the ping shows.
                var agent = AgentSiteServiceProvider.Initialize(m_fixture.Port, 9000 + (published ? 1 : 2));
                try
                {
                    Action ping = () => Call<IHyperVWcfAgentService>($"{9000 + (published ? 1 : 2)}/agent", new HttpsBindingFactory(), a => a.Ping());
                    if (published)
                    {
                        ping();
                    }
                    else
                    {
                        // Without the published service the call fails at the transport level;
                        // either exception type passes, and the exception text becomes the
                        // assertion message.
                        var e = Record.Exception(ping);
                        Assert.True(e is CommunicationException || e is WebException, e?.ToString());
                    }
                }
                finally
                {
                    // Close runs before the agent is disposed, and both run even when an assertion
                    // fails.
                    AgentSiteServiceProvider.Close();
                    agent.Dispose();
                }
            });
        }

        private static ScvmmSettings ServeScvmm(out InMemoryScvmm scvmm)
        {
            // The credentials match those in the returned settings; the host name comes from
            // ScvmmServer.Serve, which starts serving the in-memory SCVMM.
            scvmm = new InMemoryScvmm("admin", "pw", "lab");
            scvmm.AddHost(new ScvmmHost { Name = "hv1" });
            scvmm.AddHost(new ScvmmHost { Name = "hv2" });
            return new ScvmmSettings(ScvmmServer.Serve(scvmm), "admin", "pw", "lab");
        }

        private void Call<T>(string path, IBindingFactory bindingFactory, Action<T> call)
        {
            // Every address is on the fixture's port and ends with a slash.
            var factory = new ChannelFactory<T>(bindingFactory.CreateBinding(), new EndpointAddress($"https://localhost:{m_fixture.Port}/{path}/"));
            try
            {
                call(factory.CreateChannel());
            }
            finally
            {
                // Abort, unlike Close, does not throw on a faulted factory, so the finally block
                // cannot replace the call's own exception.
                factory.Abort();
            }
        }
    }
}
