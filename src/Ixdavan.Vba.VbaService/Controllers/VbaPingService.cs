/*
 * Answers a liveness check by echoing the caller's text with a "pong: " prefix, so "hi" returns
 * "pong: hi"; one instance serves every call.
 */
using System;
using System.ServiceModel;
using Ixdavan.Vba.VbaService.Interfaces;
using Ixdavan.Infra;

namespace Ixdavan.Vba.VbaService.Controllers
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, Namespace = "http://IxdaVan/ZalrolinService")]
    public class VbaPingService : IVbaPing
    {
        public string Ping(string ping)
        {
            return string.Format("pong: {0}", ping);
        }
    }
}
