// Stand-in for a vCenter server: the service instance's operations (RetrieveServiceContent, CurrentTime) and the
// settings of its option manager (QueryOptions).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace VCenterStandIn
{
    internal static class ServiceOperations
    {
        public static void Register(SoapEndpoint soap, VCenterState state)
        {
            soap.Add("RetrieveServiceContent", call => new[] { state.ServiceContent("returnval") }, anonymous: true);
            soap.Add("CurrentTime", call => new[] { Vim.Field("returnval", DateTime.UtcNow) }, anonymous: true);
            soap.Add("QueryOptions", call => Options(state, call.ArgText("name") ?? ""));
        }

        /// <summary>
        /// The setting of that key; an InvalidName fault when there is none.
        /// </summary>
        private static List<XElement> Options(VCenterState state, string name)
        {
            List<XElement> options = state.Settings.Where(o => Vim.ChildText(o, "key") == name).ToList();
            if (options.Count == 0)
            {
                throw new VimFaultException("InvalidName", "The option '" + name + "' is not a setting of the server.", Vim.Field("name", name));
            }
            return options;
        }
    }
}
