using System.Collections.Generic;
using System.Net;

namespace VCenterSoapSDK
{
    /// <summary>
    /// Sends one templated request to the server. The parameters name the template ("method") and
    /// fill it; the cookies carry the logged-in session.
    /// </summary>
    public interface IWebRequestBuilder
    {
        /// <summary>
        /// Sends the request and reads the answer into T.
        /// </summary>
        T Get<T>(Dictionary<string, object> parameters, CookieContainer cookies);

        /// <summary>
        /// Sends the request; the answer carries nothing but success or a fault.
        /// </summary>
        void Put(Dictionary<string, object> parameters, CookieContainer cookies);
    }
}
