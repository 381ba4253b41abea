// Stand-in for a vCenter server: the program's start. Usage: mono VCenterStandIn.exe <port> <user> <password>
using System;
using System.Threading;

namespace VCenterStandIn
{
    internal static class Program
    {
        private const string c_usage = "Usage: mono VCenterStandIn.exe <port> <user> <password>   (port 0 picks a free port)";

        private static int Main(string[] args)
        {
            int port;
            if (args.Length != 3 || !int.TryParse(args[0], out port) || port < 0 || port > 65535)
            {
                Console.WriteLine(c_usage);
                return 1;
            }

            var state = new VCenterState(args[1], args[2]);
            var soap = new SoapEndpoint(state);
            ServiceOperations.Register(soap, state);
            SessionOperations.Register(soap, state);
            PropertyCollectorOperations.Register(soap, state);
            ExtensionOperations.Register(soap, state);
            InventoryOperations.Register(soap, state);
            PropertyFilterOperations.Register(soap, state);
            TaskOperations.Register(soap, state);
            EventOperations.Register(soap, state);
            AlarmOperations.Register(soap, state);
            DatastoreFileOperations.Register(soap, state);
            GuestOperations.Register(soap, state);
            HostOperations.Register(soap, state);
            HostStorageOperations.Register(soap, state);
            PerformanceOperations.Register(soap, state);
            PbmOperations.Register(state);

            var server = new HttpsServer(port, SelfSignedCertificate.Create("127.0.0.1"));
            server.AddPath("/sdk", soap.Handle);
            server.AddPath("/folder", DatastoreFileOperations.HandleFolder);
            server.AddPath("/guestFile", GuestOperations.HandleTransfer);
            server.AddPath("/pbm", http => PbmOperations.Handle(state, http));
            server.AddPath("/diagnostics", http => HostOperations.HandleBundle(state, http));
            server.Start();

            Console.WriteLine("vCenter stand-in listening on https://127.0.0.1:{0}/sdk", server.Port);
            Console.WriteLine("PORT={0}", server.Port);

            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            stop.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
