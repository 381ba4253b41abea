// Stand-in for a vCenter server: the service instance's operations (RetrieveServiceContent, CurrentTime).
using System;
using System.Xml.Linq;

namespace VCenterStandIn
{
    internal static class ServiceOperations
    {
        public static void Register(SoapEndpoint soap, VCenterState state)
        {
            soap.Add("RetrieveServiceContent", call => new[] { state.ServiceContent("returnval") }, anonymous: true);
            soap.Add("CurrentTime", call => new[] { Vim.Field("returnval", DateTime.UtcNow) }, anonymous: true);
        }
    }
}
