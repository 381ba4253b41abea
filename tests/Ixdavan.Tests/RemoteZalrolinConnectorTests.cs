/*
 * Exercises three parts of the remote connector layer without a network. The first is the
 * connectors pool, driven with proxy connectors that only count their Dispose calls. The second is
 * the per-call command id that PeerCommnadIdContext stores in the logical call context for
 * outgoing WCF messages. The third is the service contracts and download message types, checked by
 * loading every contract description and round-tripping messages through TypedMessageConverter.
 * The command-id test reads and writes a private static counter by reflection, so it checks ids
 * relative to the first one it receives.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Threading;
using Ixdavan.Zalrolin.Common.CallContextHandler;
using Ixdavan.Zalrolin.Common.DownloadManager;
using Ixdavan.Zalrolin.Common.SiteControl;
using Ixdavan.Zalrolin.DataContracts.SiteControl;
using Ixdavan.Zalrolin.RemoteZalrolinConnector;
using Ixdavan.Zalrolin.RemoteZalrolinConnector.Connector;
using Ixdavan.Zalrolin.RemoteZalrolinConnector.ConnectorsPool;
using Ixdavan.Zalrolin.RemoteZalrolinConnector.DownloadManager;
using Xunit;

namespace Ixdavan.Tests
{
    public class RemoteZalrolinConnectorTests
    {
        /// <summary>
        /// SOAP action of an ordinary operation, used for messages that should receive a command
        /// id, unlike the ping action used further down.
        /// </summary>
        private const string c_action = "http://IxdaVan/ZalrolinService/IRemoteSiteController/GetCurrentTime";

        /// <summary>
        /// A connector handed in by the caller; it only counts its Dispose calls.
        /// </summary>
        private class CountingConnector : RealProxy
        {
            /// <summary>
            /// Count of Dispose calls seen through the proxy; the pool test expects one for each
            /// connector the pool still holds when it is disposed.
            /// </summary>
            public int Disposed;

            public CountingConnector() : base(typeof(IResyncingRemoteZalrolinConnector))
            {
            }

            public IResyncingRemoteZalrolinConnector Connector
            {
                // Each read returns the same transparent proxy, which the Assert.Same checks in
                // the pool test rely on.
                get { return (IResyncingRemoteZalrolinConnector)GetTransparentProxy(); }
            }

            /// <summary>
            /// Every call is answered with a null return value and no out arguments, and keeps the
            /// caller's logical call context; only Dispose is counted.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                if (call.MethodName == "Dispose")
                {
                    Interlocked.Increment(ref Disposed);
                }
                return new ReturnMessage(null, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void PoolAddsGetsRemovesAndDisposesItsConnectors()
        {
            var siteA = new SiteIdentifier("a");
            var siteB = new SiteIdentifier("b");
            var siteC = new SiteIdentifier("c");
            var a = new CountingConnector();
            var b = new CountingConnector();
            var c = new CountingConnector();
            var pool = new ResyncingRemoteZalrolinConnectorsPool();

            pool.AddConnection(siteA, a.Connector);
            // A fresh SiteIdentifier instance is used when adding b, but siteB is used when
            // fetching it, so the pool must match keys by value rather than by reference; the
            // HasConnection check for a does the same.
            pool.AddConnection(new SiteIdentifier("b"), b.Connector);
            pool.AddConnection(siteC, c.Connector);
            Assert.True(pool.HasConnection(new SiteIdentifier("a")));
            Assert.Same(a.Connector, pool.GetConnection(siteA));
            Assert.Same(b.Connector, pool.GetResyncingConnection(siteB));
            Assert.Same(c.Connector, pool.SafeGetConnection(siteC));
            // Adding a second connector for an existing site throws and leaves the first connector
            // in place, as the next assert checks.
            Assert.Throws<ConnectionAlreadyExistsException>(() => pool.AddConnection(siteA, b.Connector));
            Assert.Same(a.Connector, pool.GetConnection(siteA));

            // Removal only drops the entry and does not dispose c. After it, GetConnection,
            // GetResyncingConnection and a second removal each throw ConnectionNotFoundException,
            // while SafeGetConnection returns null.
            pool.RemoveConnection(siteC);
            Assert.False(pool.HasConnection(siteC));
            Assert.Null(pool.SafeGetConnection(siteC));
            Assert.Throws<ConnectionNotFoundException>(() => pool.GetConnection(siteC));
            Assert.Throws<ConnectionNotFoundException>(() => pool.GetResyncingConnection(siteC));
            Assert.Throws<ConnectionNotFoundException>(() => pool.RemoveConnection(siteC));

            // Disposing the pool disposes each connector it still holds exactly once, so a and b
            // count 1 and the removed c stays at 0.
            pool.Dispose();
            Assert.Equal(1, a.Disposed);
            Assert.Equal(1, b.Disposed);
            Assert.Equal(0, c.Disposed);
        }

        /// <summary>
        /// Reads the command id stored under this key in the logical call context; null when none
        /// is set.
        /// </summary>
        private static int? CommandIdInCallContext()
        {
            return (int?)System.Runtime.Remoting.Messaging.CallContext.LogicalGetData("Ixdavan.Zalrolin.WcfCommandId");
        }

        [Fact]
        public void OutgoingCallsGetRollingIdsInTheCallContextAndPingsNone()
        {
            // The private static counter that hands out command ids; setting it lets the test
            // reach the wrap-around without many calls.
            var counter = typeof(PeerCommnadIdContext).GetField("s_wcfCommandId", BindingFlags.NonPublic | BindingFlags.Static);
            int first = PeerCommnadIdContext.StartOutgoingWcfCallWithId(Message.CreateMessage(MessageVersion.Soap11, c_action));
            Assert.Equal(first, CommandIdInCallContext());

            // A ping message gets id -1 and leaves the previous id in the call context. It does
            // not advance the counter either, since the next ordinary call gets first + 1.
            Assert.Equal(-1, PeerCommnadIdContext.StartOutgoingWcfCallWithId(
                Message.CreateMessage(MessageVersion.Soap11, "http://IxdaVan/ZalrolinService/IPing/Ping")));
            Assert.Equal(first, CommandIdInCallContext());
            Assert.Equal(first + 1, PeerCommnadIdContext.StartOutgoingWcfCallWithId(Message.CreateMessage(MessageVersion.Soap11, c_action)));

            // With the counter set to 99999998, the next call gets exactly that id, and the one
            // after wraps to 1 rather than 99999999; the call context then holds 1.
            counter.SetValue(null, 99999998);
            Assert.Equal(99999998, PeerCommnadIdContext.StartOutgoingWcfCallWithId(Message.CreateMessage(MessageVersion.Soap11, c_action)));
            Assert.Equal(1, PeerCommnadIdContext.StartOutgoingWcfCallWithId(Message.CreateMessage(MessageVersion.Soap11, c_action)));
            Assert.Equal(1, CommandIdInCallContext());

            // Freeing removes the id from the call context, so the read that follows sees null.
            PeerCommnadIdContext.FreeWcfCommandId();
            Assert.Null(CommandIdInCallContext());
        }

        [Fact]
        public void EveryPeerContractLoadsAndDownloadMessagesConvert()
        {
            // Collects every interface in the contracts' assembly whose namespace starts with the
            // connector prefix and that carries ServiceContract directly (inherit false). The
            // count of 22 fails as soon as a contract is added or removed without updating the
            // test.
            var contracts = typeof(IPing).Assembly.GetTypes()
                .Where(t => t.IsInterface && t.Namespace != null
                            && t.Namespace.StartsWith("Ixdavan.Zalrolin.RemoteZalrolinConnector", StringComparison.Ordinal)
                            && t.IsDefined(typeof(ServiceContractAttribute), false))
                .ToList();
            Assert.Equal(22, contracts.Count);
            foreach (var contract in contracts)
            {
                // GetContract builds the WCF description and throws on an invalid contract, so the
                // loop checks that each contract loads and has at least one operation.
                ContractDescription description = ContractDescription.GetContract(contract);
                Assert.NotEmpty(description.Operations);
            }
            // The checkpoints interface is published under a contract name that differs from its
            // type name; peers must match that wire name.
            Assert.Equal("ICheckPointDispatcher", ContractDescription.GetContract(typeof(IRemoteCheckpointsEngine)).Name);

            // Round-trips a request through a SOAP message and back; the session identifier must
            // still compare equal after the copy.
            var requestConverter = TypedMessageConverter.Create(typeof(DownloadRequest), "urn:download");
            var request = new DownloadRequest { DownloadSessionId = new DownloadSessionIdentifier("session-1") };
            var requestCopy = (DownloadRequest)requestConverter.FromMessage(requestConverter.ToMessage(request));
            Assert.Equal(request.DownloadSessionId, requestCopy.DownloadSessionId);

            var responseConverter = TypedMessageConverter.Create(typeof(DownloadResponse), "urn:download/response");
            // The response's file name and stream must survive the conversion; the stream is read
            // to its end and must still hold its three bytes.
            var response = new DownloadResponse { DownloadFileName = "logs.zip", Stream = new MemoryStream(new byte[] { 1, 2, 3 }) };
            var responseCopy = (DownloadResponse)responseConverter.FromMessage(responseConverter.ToMessage(response));
            Assert.Equal("logs.zip", responseCopy.DownloadFileName);
            var bytes = new MemoryStream();
            responseCopy.Stream.CopyTo(bytes);
            Assert.Equal(new byte[] { 1, 2, 3 }, bytes.ToArray());
        }
    }
}
