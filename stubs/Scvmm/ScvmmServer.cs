// Stand-in for the SCVMM server's network endpoint and the SDK's connection to it: serves an
// InMemoryScvmm over .NET remoting (TCP on 127.0.0.1) and connects to it by server name
// ("127.0.0.1:<port>"), from any AppDomain of the process or another process.
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;

namespace Ixdavan.Stubs.Scvmm
{
    public static class ScvmmServer
    {
        private const string ObjectUri = "scvmm";
        private static readonly object s_lock = new object();

        /// <summary>
        /// Serves the server on a free loopback port; gives the server name clients connect to.
        /// </summary>
        public static string Serve(InMemoryScvmm scvmm)
        {
            var properties = new Hashtable
            {
                ["name"] = "scvmm-" + Guid.NewGuid().ToString("N"),
                ["port"] = 0,
                ["bindTo"] = "127.0.0.1",
                ["machineName"] = "127.0.0.1"
            };
            var serverSink = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full };
            var channel = new TcpChannel(properties, new BinaryClientFormatterSinkProvider(), serverSink);
            ChannelServices.RegisterChannel(channel, false);
            var uri = ((ChannelDataStore)channel.ChannelData).ChannelUris[0];
            RemotingServices.Marshal(scvmm, ObjectUri + new Uri(uri).Port, typeof(InMemoryScvmm));
            return "127.0.0.1:" + new Uri(uri).Port;
        }

        /// <summary>
        /// Connects to the server by name and logs in.
        /// </summary>
        public static InMemoryScvmm Connect(string serverName, string user, string password, string domain)
        {
            EnsureClientChannel();
            var port = new Uri("tcp://" + serverName).Port;
            var scvmm = (InMemoryScvmm)Activator.GetObject(typeof(InMemoryScvmm), string.Format("tcp://{0}/{1}{2}", serverName, ObjectUri, port));
            Thread.Sleep(scvmm.LoginDelay);
            scvmm.Login(user, password, domain);
            return scvmm;
        }

        private static void EnsureClientChannel()
        {
            lock (s_lock)
            {
                if (ChannelServices.GetChannel("scvmm-client") == null)
                {
                    ChannelServices.RegisterChannel(new TcpClientChannel("scvmm-client", new BinaryClientFormatterSinkProvider()), false);
                }
            }
        }
    }
}
