/*
 * Turns an HTTP GET or POST on a route's operation name into a reflective call on the service
 * instance held in the self-host configuration's properties, next to its contract type. The method
 * is found by name with case ignored, and each parameter is converted from the same-named query
 * value with the invariant culture. Void methods answer 204 and others answer 200 with the result.
 */
extern alias webapi;

using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Web.Http;
using webapi::System.Net.Http;

namespace Ixdavan.Vba.Infra.WebApiPublisher
{
    /// <summary>
    /// Calls an operation of the service published at the server's base address: the operation by
    /// name, its parameters from the query string.
    /// </summary>
    public class VbaServiceController : ApiController
    {
        [HttpGet]
        public HttpResponseMessage Get(string operation)
        {
            return Invoke(operation);
        }

        [HttpPost]
        public HttpResponseMessage Post(string operation)
        {
            return Invoke(operation);
        }

        private HttpResponseMessage Invoke(string operation)
        {
            var contractType = (Type)Configuration.Properties[VbaServicesPublisherWebApi.ContractProperty];
            var instance = Configuration.Properties[VbaServicesPublisherWebApi.ServiceProperty];

            // Inherited interfaces are searched after the contract's own methods, and overloads
            // are not told apart, so the first name match wins.
            MethodInfo method = new[] { contractType }.Concat(contractType.GetInterfaces())
                .SelectMany(type => type.GetMethods())
                .FirstOrDefault(candidate => string.Equals(candidate.Name, operation, StringComparison.OrdinalIgnoreCase));
            if (method == null)
            {
                return Request.CreateResponse(HttpStatusCode.NotFound, $"no operation {operation} in {contractType.Name}");
            }

            var query = Request.RequestUri.ParseQueryString();
            // A missing query value passes null, which reflection turns into the default for a
            // value-type parameter; ?count=12 gives int 12 to a parameter named count.
            object[] arguments = method.GetParameters()
                .Select(parameter => query[parameter.Name] == null
                    ? null
                    : Convert.ChangeType(query[parameter.Name], parameter.ParameterType, CultureInfo.InvariantCulture))
                .ToArray();

            object result = method.Invoke(instance, arguments);
            return method.ReturnType == typeof(void)
                ? new HttpResponseMessage(HttpStatusCode.NoContent)
                : Request.CreateResponse(HttpStatusCode.OK, result);
        }
    }
}
