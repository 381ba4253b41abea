using System;
using System.Net;

namespace Ixdavan.Platform.PublicCloud.Interfaces
{
    public static class PublicCloudExceptionExtensions
    {
        /// <summary>
        /// The HTTP status the cloud answered with, from the first web error in the exception's
        /// chain, followed by its message; else the exception's own message.
        /// </summary>
        public static string GetSpecificHttpErrorMessageOrDefault(this Exception exception)
        {
            for (Exception current = exception; current != null; current = current.InnerException)
            {
                var webException = current as WebException;
                var response = webException?.Response as HttpWebResponse;
                if (response != null)
                {
                    return $"HTTP {(int)response.StatusCode} ({response.StatusDescription}): {webException.Message}";
                }
            }
            return exception?.Message;
        }
    }
}
